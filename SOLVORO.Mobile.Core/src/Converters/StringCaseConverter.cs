using System;
using System.Globalization;
using Xamarin.Forms;

namespace SOLVORO.Mobile.Core.Converters
{
    /// <summary>
    /// Changes a text's case: parameter "u" gives upper case, "l" lower case; otherwise the text
    /// is returned as it is.
    /// </summary>
    public class StringCaseConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var text = value as string;

            switch (parameter as string)
            {
                case "u":
                case "U":
                    return text?.ToUpper(culture);
                case "l":
                case "L":
                    return text?.ToLower(culture);
                default:
                    return text;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
