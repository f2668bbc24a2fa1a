using System;
using Android.App;
using Android.Content;
using AndroidX.Core.App;
using SOLVORO.Mobile.Droid.Activities;

namespace SOLVORO.Mobile.Droid.Helpers
{
    /// <summary>
    /// Receives the alarms that NotificationService schedules and posts the local notification. A tap on it
    /// opens MainActivity with the alarm's extras.
    /// </summary>
    [BroadcastReceiver(Enabled = true, Exported = false)]
    public class NotificationScheduleReceiver : BroadcastReceiver
    {
        private static int _lastId;

        private static readonly string[] ExtraNames = { "title", "subtitle", "body", "alertType", "eventRef", "reference", "NotificationType" };

        public override void OnReceive(Context context, Intent intent)
        {
            // The alarm carries no id, so each notification gets its own from the clock (one past the last, for
            // alarms going off in the same millisecond); it is also the request code, so every tap brings its own extras.
            var id = _lastId = Math.Max((int)(DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() % int.MaxValue), _lastId + 1);

            var tapIntent = new Intent(context, typeof(MainActivity));
            tapIntent.AddFlags(ActivityFlags.ClearTop);
            foreach (var name in ExtraNames)
            {
                tapIntent.PutExtra(name, intent.GetStringExtra(name));
            }
            var pendingIntent = PendingIntent.GetActivity(context, id, tapIntent, PendingIntentFlags.Immutable | PendingIntentFlags.UpdateCurrent);

            var notification = new NotificationCompat.Builder(context, MainActivity.NotificationChannelId)
                .SetContentTitle(intent.GetStringExtra("title"))
                .SetContentText(intent.GetStringExtra("body"))
                .SetSmallIcon(Resource.Drawable.mail)
                .SetContentIntent(pendingIntent)
                .SetAutoCancel(true)
                .Build();

            NotificationManager.FromContext(context).Notify(id, notification);
        }
    }
}
