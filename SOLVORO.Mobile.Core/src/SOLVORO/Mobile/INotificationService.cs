using System;

namespace SOLVORO.Mobile
{
    /// <summary>
    /// Schedules and cancels the device's local notifications (activity reminders). The platform
    /// project supplies the implementation through the DependencyService.
    /// </summary>
    public interface INotificationService
    {
        /// <summary>
        /// Schedules a local notification; the id identifies it for a later cancel.
        /// </summary>
        void ShowLocalNotification(string title, string message, string type, string reference, DateTime? scheduledTime,
            string eventReference, string subtitle, int id);

        /// <summary>
        /// Cancels the local notification scheduled with this id.
        /// </summary>
        void CancelLocalNotification(int activityId);
    }
}
