// Stand-in for Behaviors.IAction (Behaviors library): what an EventHandlerBehavior runs when its event fires.
namespace Behaviors
{
    public interface IAction
    {
        /// <summary>Runs the action for an event raised by <paramref name="sender"/> with <paramref name="parameter"/> as its arguments.</summary>
        bool Execute(object sender, object parameter);
    }
}
