using System;
using System.Globalization;
using SOLVORO.Mobile.Data.Enums;
using Xamarin.Forms;

namespace SOLVORO.Mobile.Core.Converters
{
    /// <summary>
    /// true when the RSVP mode differs from the RsvpModeType given as parameter.
    /// </summary>
    public class RsvpModeInverseBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(value is RsvpModeType mode && parameter is RsvpModeType expected && mode == expected);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
