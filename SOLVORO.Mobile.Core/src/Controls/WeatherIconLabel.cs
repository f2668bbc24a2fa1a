using Xamarin.Forms;

namespace SOLVORO.Mobile.Core.Controls
{
    /// <summary>
    /// A label drawn with the weather icon font (Fonts/{FontName}.ttf on the platform).
    /// </summary>
    public class WeatherIconLabel : Label
    {
        public static readonly string FontName = "weathericons-regular-webfont";

        public WeatherIconLabel()
        {
            FontFamily = FontName;
        }
    }
}
