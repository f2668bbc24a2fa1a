using System;
using System.Collections.Generic;
using System.Globalization;
using Xamarin.Forms;

namespace SOLVORO.Mobile.Core.Converters
{
    /// <summary>
    /// The weather-icon font glyph of one layer of a forecast icon. The value is the icon name
    /// (clear-day, partly-cloudy-day, rain …); the parameter is the layer: "b" (back), "m" (middle)
    /// or "f" (front). A layer the icon does not use, or an unknown icon, gives an empty text.
    /// </summary>
    public class WeatherIconConverter : IValueConverter
    {
        private const string Sun = "\uf00d";
        private const string Moon = "\uf02e";
        private const string Cloud = "\uf041";
        private const string Clouds = "\uf013";
        private const string Raindrops = "\uf04e";
        private const string Snowflake = "\uf076";
        private const string Sleet = "\uf0b5";
        private const string Wind = "\uf050";
        private const string Fog = "\uf014";

        /// <summary>
        /// Back, middle and front glyphs by icon name.
        /// </summary>
        internal static readonly Dictionary<string, string[]> Layers = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase)
        {
            { "clear-day", new[] { Sun, "", "" } },
            { "clear-night", new[] { Moon, "", "" } },
            { "partly-cloudy-day", new[] { Sun, "", Cloud } },
            { "partly-cloudy-night", new[] { Moon, "", Cloud } },
            { "cloudy", new[] { Clouds, "", "" } },
            { "rain", new[] { Cloud, Raindrops, "" } },
            { "snow", new[] { Cloud, Snowflake, "" } },
            { "sleet", new[] { Sleet, "", "" } },
            { "wind", new[] { Wind, "", "" } },
            { "fog", new[] { Fog, "", "" } }
        };

        /// <summary>
        /// The index of a layer parameter in a Layers entry; -1 for an unknown one.
        /// </summary>
        internal static int LayerIndex(object parameter)
        {
            return "bmf".IndexOf((parameter as string) ?? "?", StringComparison.Ordinal);
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var layer = LayerIndex(parameter);
            return value is string icon && layer >= 0 && Layers.TryGetValue(icon, out var glyphs) ? glyphs[layer] : string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
