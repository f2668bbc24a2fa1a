using System;
using System.Globalization;
using Xamarin.Forms;

namespace SOLVORO.Mobile.Core.Converters
{
    /// <summary>
    /// true for null, false when there is a value.
    /// </summary>
    public class InverseNullToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value == null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
