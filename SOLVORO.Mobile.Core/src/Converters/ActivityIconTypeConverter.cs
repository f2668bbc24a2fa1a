using System;
using System.Globalization;
using SOLVORO.Mobile.Core.Controls;
using SOLVORO.Mobile.Data.Entity;
using Xamarin.Forms;

namespace SOLVORO.Mobile.Core.Converters
{
    /// <summary>
    /// The Font Awesome glyph of an itinerary entry's kind: a bed for accommodation, a plane for
    /// travel, a calendar for an activity, a circle otherwise.
    /// </summary>
    public class ActivityIconTypeConverter : IValueConverter
    {
        private const string Plane = "\uf072";
        private const string Calendar = "\uf133";

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case AccommodationType _:
                    return FontAwesomeIcon.FABed;
                case TravelType _:
                    return Plane;
                case ActivityType _:
                    return Calendar;
                default:
                    return FontAwesomeIcon.FACircle;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
