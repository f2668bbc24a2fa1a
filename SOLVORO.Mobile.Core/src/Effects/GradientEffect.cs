/*
 * Gives a view two attached colour properties, so styles and markup can set them on any bindable
 * object.
 */
using Xamarin.Forms;

namespace SOLVORO.Mobile.Core.Effects
{
    /// <summary>
    /// The start (top) and end (bottom) colours read by the platform's GradientBackgroundEffect.
    /// </summary>
    public static class GradientEffect
    {
        /// <summary>
        /// Color.Default marks a colour that was never set.
        /// </summary>
        public static readonly BindableProperty StartColorProperty =
            BindableProperty.CreateAttached("StartColor", typeof(Color), typeof(GradientEffect), Color.Default);

        public static readonly BindableProperty EndColorProperty =
            BindableProperty.CreateAttached("EndColor", typeof(Color), typeof(GradientEffect), Color.Default);

        /// <summary>
        /// Each getter casts the value stored on the view, which always holds a Color because that
        /// is the registered type.
        /// </summary>
        public static Color GetStartColor(BindableObject view)
        {
            return (Color)view.GetValue(StartColorProperty);
        }

        public static void SetStartColor(BindableObject view, Color value)
        {
            view.SetValue(StartColorProperty, value);
        }

        public static Color GetEndColor(BindableObject view)
        {
            return (Color)view.GetValue(EndColorProperty);
        }

        public static void SetEndColor(BindableObject view, Color value)
        {
            view.SetValue(EndColorProperty, value);
        }
    }
}
