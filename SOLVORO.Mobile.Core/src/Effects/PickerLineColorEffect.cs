using Xamarin.Forms;

namespace SOLVORO.Mobile.Core.Effects
{
    /// <summary>
    /// Tints the control's underline with LineColorEffect.LineColor.
    /// </summary>
    public class PickerLineColorEffect : RoutingEffect
    {
        public PickerLineColorEffect() : base("SOLVORO.PickerLineColorEffect")
        {
        }
    }
}
