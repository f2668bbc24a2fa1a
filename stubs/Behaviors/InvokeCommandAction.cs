// Stand-in for Behaviors.InvokeCommandAction (Behaviors library): runs a bound command with the event's arguments.
using System.Windows.Input;
using Xamarin.Forms;

namespace Behaviors
{
    public class InvokeCommandAction : BindableObject, IAction
    {
        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(InvokeCommandAction));

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        /// <summary>Executes the command with the event arguments as its parameter, when it can execute.</summary>
        public bool Execute(object sender, object parameter)
        {
            if (Command == null || !Command.CanExecute(parameter))
            {
                return false;
            }

            Command.Execute(parameter);
            return true;
        }
    }
}
