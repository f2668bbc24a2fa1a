using System;
using System.Globalization;
using Xamarin.Forms;

namespace SOLVORO.Mobile.Core.Converters
{
    /// <summary>
    /// true when the registration field's type is not the one given as parameter.
    /// </summary>
    public class IsNotRegistrationFieldTypeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !Equals(value, parameter);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
