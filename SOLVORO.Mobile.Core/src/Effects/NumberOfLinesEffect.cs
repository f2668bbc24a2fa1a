using Xamarin.Forms;

namespace SOLVORO.Mobile.Core.Effects
{
    /// <summary>
    /// Whether a label's line count is limited; styles set it to false to let text wrap freely.
    /// </summary>
    public static class NumberOfLinesEffect
    {
        public static readonly BindableProperty ApplyNumberOfLinesProperty =
            BindableProperty.CreateAttached("ApplyNumberOfLines", typeof(bool), typeof(NumberOfLinesEffect), false);

        public static bool GetApplyNumberOfLines(BindableObject view)
        {
            return (bool)view.GetValue(ApplyNumberOfLinesProperty);
        }

        public static void SetApplyNumberOfLines(BindableObject view, bool value)
        {
            view.SetValue(ApplyNumberOfLinesProperty, value);
        }
    }
}
