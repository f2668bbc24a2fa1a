using System;
using System.Globalization;
using Xamarin.Forms;

namespace SOLVORO.Mobile.Core.Converters
{
    /// <summary>
    /// A UTC date and time, as the server sends it, shown in the device's time, e.g.
    /// "Sunday 13 December 19:00".
    /// </summary>
    public class DateTimeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is DateTime date ? $"{DateTime.SpecifyKind(date, DateTimeKind.Utc).ToLocalTime():dddd d MMMM HH:mm}" : null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
