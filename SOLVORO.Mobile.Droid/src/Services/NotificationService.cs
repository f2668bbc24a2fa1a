/*
 * Schedules local notifications on Android by setting a one-shot AlarmManager alarm that
 * broadcasts to NotificationScheduleReceiver, with the notification fields as intent extras. The
 * id becomes the PendingIntent request code. Scheduling again with the same id replaces the extras
 * through UpdateCurrent, and CancelLocalNotification with that id cancels the alarm.
 * ReceiveNotification raises NotificationReceived. Errors while scheduling are swallowed, so the
 * caller gets no sign that a notification was not scheduled.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using SOLVORO.Mobile.Droid.Activities;
using SOLVORO.Mobile.Droid.Helpers;

namespace SOLVORO.Mobile.Droid.Services
{
    /// <summary>
    /// Implementation for scheduled local notifications
    /// for Android.
    ///</summary>

    public class NotificationService : INotificationService
    {
        public NotificationService()
        {
        }

        /// <summary>
        /// Raised by ReceiveNotification with a null sender and empty EventArgs; title and message
        /// are not passed on.
        /// </summary>
        public event EventHandler NotificationReceived;

        ///<summary>
        /// Schedule a local notification.
        /// </summary>
        public void ShowLocalNotification(string title, string message, string type, string reference, DateTime? scheduledTime, 
            string eventReference, string subtitle, int id)
        {
                try
                {
                    var alarmManager =
                        (AlarmManager)Application.Context.GetSystemService(Context.AlarmService);

                    var intent = new Intent(Application.Context, typeof(NotificationScheduleReceiver));
                    intent.PutExtra("title", title);
                    intent.PutExtra("subtitle", subtitle);
                    intent.PutExtra("body", message);
                    intent.PutExtra("alertType", type);
                    intent.PutExtra("eventRef", eventReference);
                    intent.PutExtra("reference", reference);
                    intent.PutExtra("NotificationType", "Local");

                    // A null time schedules the alarm one second ahead. Otherwise the delay is
                    // scheduledTime minus the current local time, so a time ten minutes ahead
                    // gives 600000 ms. A past time gives a negative delay, and AlarmManager fires
                    // such an alarm right away.
                    double alarmTime = scheduledTime == null ? 1000 : (scheduledTime.Value - DateTime.UtcNow.ToLocalTime()).TotalMilliseconds;

                    const PendingIntentFlags flags = PendingIntentFlags.Mutable | PendingIntentFlags.UpdateCurrent;
                    PendingIntent pendingIntent =
                        PendingIntent.GetBroadcast(Application.Context, id, intent, flags);
                    // Elapsed-realtime alarms count from boot, include sleep and wake the device,
                    // so wall-clock changes do not shift them. From API 19 on, Set may deliver the
                    // alarm inexactly.
                    alarmManager.Set(AlarmType.ElapsedRealtimeWakeup,
                        SystemClock.ElapsedRealtime() + (long)alarmTime, pendingIntent);
                }
                catch (Exception)
                {
                }
        }
        
        public void ReceiveNotification(string title, string message)
        {
            var args = new EventArgs();
            NotificationReceived?.Invoke(null, args);
        }

        public void CancelLocalNotification(int activityId)
        {
            var alarmManager = (AlarmManager)Application.Context.GetSystemService(Context.AlarmService);
            // PendingIntent matching ignores extras, so an intent with the same target and request
            // code finds the scheduled alarm.
            var intent = new Intent(Application.Context, typeof(NotificationScheduleReceiver));
            const PendingIntentFlags flags = PendingIntentFlags.Mutable | PendingIntentFlags.UpdateCurrent;
            PendingIntent pendingIntent = PendingIntent.GetBroadcast(Application.Context, activityId, intent, flags);
            alarmManager.Cancel(pendingIntent); //Cancel the intent here.
        }

        public void CancelAllLocalNotifications()
        {
        }
    }
}
