// Stand-in for Plugin.LocalNotifications (CrossLocalNotifications.Current): the plugin's own notifications, of which the app shows none.
using System;

namespace Plugin.LocalNotifications
{
    public static class CrossLocalNotifications
    {
        private static readonly Lazy<LocalNotifications> _current = new Lazy<LocalNotifications>(() => new LocalNotifications());

        public static LocalNotifications Current => _current.Value;
    }

    public class LocalNotifications
    {
        /// <summary>
        /// Withdraws the notification that this plugin showed or scheduled under the id. The app schedules its
        /// reminders through its own notification service, never through the plugin, so there is none to withdraw.
        /// </summary>
        public void Cancel(int id)
        {
        }
    }
}
