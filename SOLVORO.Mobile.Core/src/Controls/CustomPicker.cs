/*
 * Extends Picker with a bindable placeholder text and a placeholder colour. The class itself only
 * stores these two values.
 */
using Xamarin.Forms;

namespace SOLVORO.Mobile.Core.Controls
{
    /// <summary>
    /// A picker showing a placeholder (hint) in its own colour while nothing is selected.
    /// </summary>
    public class CustomPicker : Picker
    {
        /// <summary>
        /// The default of null means no placeholder text.
        /// </summary>
        public static readonly BindableProperty PlaceholderProperty =
            BindableProperty.Create(nameof(Placeholder), typeof(string), typeof(CustomPicker), null);

        /// <summary>
        /// Color.Default leaves the colour to the platform's own default.
        /// </summary>
        public static readonly BindableProperty PlaceholderColorProperty =
            BindableProperty.Create(nameof(PlaceholderColor), typeof(Color), typeof(CustomPicker), Color.Default);

        public string Placeholder
        {
            get => (string)GetValue(PlaceholderProperty);
            set => SetValue(PlaceholderProperty, value);
        }

        public Color PlaceholderColor
        {
            get => (Color)GetValue(PlaceholderColorProperty);
            set => SetValue(PlaceholderColorProperty, value);
        }
    }
}
