using System;
using System.Collections.Generic;
using System.Globalization;
using Xamarin.Forms;

namespace SOLVORO.Mobile.Core.Converters
{
    /// <summary>
    /// The colour of one layer of a forecast icon (see WeatherIconConverter): the sun gold, the
    /// moon silver, clouds white or grey, rain blue. Unknown icons and unused layers are transparent.
    /// </summary>
    public class WeatherIconColorConverter : IValueConverter
    {
        private static readonly Color Gold = Color.FromHex("#FFC107");
        private static readonly Color Silver = Color.FromHex("#CFD8DC");
        private static readonly Color Grey = Color.FromHex("#90A4AE");
        private static readonly Color Blue = Color.FromHex("#42A5F5");

        /// <summary>
        /// Back, middle and front colours by icon name.
        /// </summary>
        private static readonly Dictionary<string, Color[]> Colors = new Dictionary<string, Color[]>(StringComparer.OrdinalIgnoreCase)
        {
            { "clear-day", new[] { Gold, Color.Transparent, Color.Transparent } },
            { "clear-night", new[] { Silver, Color.Transparent, Color.Transparent } },
            { "partly-cloudy-day", new[] { Gold, Color.Transparent, Color.White } },
            { "partly-cloudy-night", new[] { Silver, Color.Transparent, Color.White } },
            { "cloudy", new[] { Silver, Color.Transparent, Color.Transparent } },
            { "rain", new[] { Grey, Blue, Color.Transparent } },
            { "snow", new[] { Grey, Color.White, Color.Transparent } },
            { "sleet", new[] { Blue, Color.Transparent, Color.Transparent } },
            { "wind", new[] { Silver, Color.Transparent, Color.Transparent } },
            { "fog", new[] { Grey, Color.Transparent, Color.Transparent } }
        };

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var layer = WeatherIconConverter.LayerIndex(parameter);
            return value is string icon && layer >= 0 && Colors.TryGetValue(icon, out var colors) ? colors[layer] : Color.Transparent;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
