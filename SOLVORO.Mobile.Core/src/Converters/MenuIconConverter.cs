using System;
using System.Globalization;
using SOLVORO.Mobile.Core.Controls;
using SOLVORO.Mobile.Data.Entity;
using Xamarin.Forms;

namespace SOLVORO.Mobile.Core.Converters
{
    /// <summary>
    /// The Font Awesome glyph of a menu tab's feature: a house for home, a calendar for the
    /// itinerary, a map marker for the map, a person for the profile, a folder for the
    /// documents, a share sign for sharing with a friend, a circle otherwise.
    /// </summary>
    public class MenuIconConverter : IValueConverter
    {
        private const string House = "\uf015";
        private const string Calendar = "\uf133";
        private const string Share = "\uf1e0";

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case FeatureType.Home:
                    return House;
                case FeatureType.Itinerary:
                    return Calendar;
                case FeatureType.Map:
                    return FontAwesomeIcon.FAMapMarkerAlt;
                case FeatureType.Profile:
                    return FontAwesomeIcon.FAUser;
                case FeatureType.Documents:
                    return FontAwesomeIcon.FAFolderOpen;
                case FeatureType.GuestShare:
                    return Share;
                case FeatureType.Tickets:
                    return "\uf145";
                case FeatureType.HostCheckin:
                    return FontAwesomeIcon.FASignIn;
                case FeatureType.HostChat:
                    return "\uf086";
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
