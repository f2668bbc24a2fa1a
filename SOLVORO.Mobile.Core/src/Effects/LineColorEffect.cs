using Xamarin.Forms;

namespace SOLVORO.Mobile.Core.Effects
{
    /// <summary>
    /// The colour of an entry's or picker's underline, read by the platform's PickerLineColorEffect.
    /// </summary>
    public static class LineColorEffect
    {
        public static readonly BindableProperty LineColorProperty =
            BindableProperty.CreateAttached("LineColor", typeof(Color), typeof(LineColorEffect), Color.Default);

        public static Color GetLineColor(BindableObject view)
        {
            return (Color)view.GetValue(LineColorProperty);
        }

        public static void SetLineColor(BindableObject view, Color value)
        {
            view.SetValue(LineColorProperty, value);
        }
    }
}
