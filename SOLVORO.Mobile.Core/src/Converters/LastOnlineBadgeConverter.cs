using System;
using System.Globalization;
using Syncfusion.XForms.BadgeView;
using Xamarin.Forms;

namespace SOLVORO.Mobile.Core.Converters
{
    /// <summary>
    /// The badge look of a guest's last-online time (UTC): green within a day, amber within a
    /// week, red when older, none when the guest was never online.
    /// </summary>
    public class LastOnlineBadgeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is DateTime lastOnline))
                return BadgeType.None;

            var age = DateTime.UtcNow - (lastOnline.Kind == DateTimeKind.Unspecified ? DateTime.SpecifyKind(lastOnline, DateTimeKind.Utc) : lastOnline.ToUniversalTime());
            return age.TotalDays < 1 ? BadgeType.Success : age.TotalDays < 7 ? BadgeType.Warning : BadgeType.Error;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
