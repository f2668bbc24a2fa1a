/*
 * A Label whose font family is set to the Font Awesome name in both constructors, so its text
 * renders as icons; Weight is a bindable property that defaults to Solid.
 */
using Xamarin.Forms;

namespace SOLVORO.Mobile.Core.Controls
{
	public class FontAwesomeLabel : Label
	{
		public static readonly string FontAwesomeName = "Font Awesome 5 Pro";
		public static readonly string FontAwesomeBaseFileName = "FontAwesome";

		public static readonly BindableProperty WeightProperty =
			BindableProperty.Create(nameof(Weight), typeof(FontAwesomeWeight), typeof(FontAwesomeLabel),
				defaultValue: FontAwesomeWeight.Solid);

		public FontAwesomeLabel()
		{
			FontFamily = FontAwesomeName;
		}

		/// <summary>
		/// A plain new FontAwesomeLabel() call binds to the parameterless constructor, because C#
		/// prefers the overload without optional parameters.
		/// </summary>
		public FontAwesomeLabel(string fontAwesomeLabel = default(string))
		{
			FontFamily = FontAwesomeName;
			Text = fontAwesomeLabel;
		}

		public FontAwesomeWeight Weight
		{
			get { return (FontAwesomeWeight)GetValue(WeightProperty); }
			set { SetValue(WeightProperty, value); }
		}

		public enum FontAwesomeWeight
		{
			Regular,
			Solid,
			Light,
			Brands
		}
	}
}
