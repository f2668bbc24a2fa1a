/*
 * Receives Firebase Cloud Messaging data messages, reads a fixed set of string fields from the
 * payload and passes them to the shared app. When App.IsInForeground is set, the fields go
 * straight to subscribers of the "RemoteNotification" message. Otherwise SendNotification posts a
 * system notification whose tap opens MainActivity with the fields as extras, and then broadcasts
 * them too. New registration tokens are stored in Settings.
 */
using Android.App;
using Android.Content;
using Android.Media;
using Android.Util;
using AndroidX.Core.App;
using Firebase.Messaging;
using System.Linq;
using SOLVORO.Mobile.Core.Helpers;
using Xamarin.Forms;
using SOLVORO.Mobile.Core;

namespace SOLVORO.Mobile.Droid.Activities
{
    [Service(Exported = true)]
    [IntentFilter(new[] { "com.google.firebase.MESSAGING_EVENT" })]
    [IntentFilter(new[] { "com.google.firebase.INSTANCE_ID_EVENT" })]
    public class MyFirebaseMessagingService : FirebaseMessagingService
    {
        const string TAG = "MyFirebaseMsgService";

        public override void OnMessageReceived(RemoteMessage message)
        {
            Log.Debug(TAG, "From: " + message.From);
            // Only the data payload is read, so every field must arrive as a data key;
            // message.Notification is not consulted.
            var data = message.Data; 

            if (data != null)
            {
                // A missing key becomes an empty string, except type, which falls back to
                // "default", so the branch below is skipped only when type is sent empty or null.
                var title = data.ContainsKey("title") ? data["title"] : "";
                var subtitle = data.ContainsKey("subtitle") ? data["subtitle"] : "";
                var body = data.ContainsKey("body") ? data["body"] : "";
                var alertType = data.ContainsKey("type") ? data["type"] : "default";
                var alertReference = data.ContainsKey("reference") ? data["reference"] : "";
                var messageReference = data.ContainsKey("messageReference") ? data["messageReference"] : "";
                var from = data.ContainsKey("from") ? data["from"] : "";
                var eventRef = data.ContainsKey("eventRef") ? data["eventRef"] : "";
                var to = data.ContainsKey("to") ? data["to"] : "";
                var location = data.ContainsKey("location") ? data["location"] : "";
                var attachment = data.ContainsKey("attachment") ? data["attachment"] : "";

                if (!string.IsNullOrEmpty(alertType))
                {
                    if (App.IsInForeground)
                    {
                        // Subscribers depend on this order: title, body, type, reference,
                        // messageReference, the literal "true", from, subtitle, eventRef, to,
                        // location, attachment. SendNotification broadcasts in the same order.
                        MessagingCenter.Send<string, string[]>("App", "RemoteNotification", new[] { title, body, alertType.ToString(), alertReference ?? "", messageReference, "true", from, subtitle, eventRef, to, location, attachment });
                    }
                    else
                    {
                        SendNotification(title, body, alertType, alertReference, messageReference, from, subtitle, eventRef, to, location, attachment);
                    }
                }
                Log.Debug(TAG, "Notification Message Body: " + body);
            }
        }

        public override void OnNewToken(string token)
        {
            // The new token overwrites the stored one, so later reads of Settings get the current
            // value.
            Settings.PushNotitificationToken = token;
        }
 
        void SendNotification(string title, string body, string alertType, string alertReference, string messageReference, string from, string subtitle, string eventRef, string to, string location, string attachment)
        {
            var intent = new Intent(this, typeof(MainActivity));
            // ClearTop closes any activities sitting above an existing MainActivity in the task.
            intent.AddFlags(ActivityFlags.ClearTop);
            // Extra names match the payload keys, except type, which is sent as alertType.
            intent.PutExtra("title", title);
            intent.PutExtra("body", body);
            intent.PutExtra("alertType", alertType);
            intent.PutExtra("from", from);
            intent.PutExtra("subtitle", subtitle);
            intent.PutExtra("eventRef", eventRef);
            intent.PutExtra("alertReference", alertReference);
            intent.PutExtra("messageReference", messageReference);
            intent.PutExtra("to", to);
            intent.PutExtra("location", location);
            intent.PutExtra("attachment", attachment);
            // Every notification shares request code 0; UpdateCurrent puts this message's extras
            // in it, so a tap brings the latest message.
            var pendingIntent = PendingIntent.GetActivity(this, 0, intent, PendingIntentFlags.Immutable | PendingIntentFlags.UpdateCurrent);

            // On Android 8 and later, the notification shows only if a channel with this id
            // exists.
            var notificationBuilder = new NotificationCompat.Builder(this, MainActivity.NotificationChannelId)
                .SetContentTitle(title)
                .SetCategory("msg")
                .SetContentText(body)
                .SetSmallIcon(Resource.Drawable.mail)
                .SetContentIntent(pendingIntent);


            var notificationManager = NotificationManager.FromContext(this);

            var notification = notificationBuilder.Build();
            notification.Flags = NotificationFlags.AutoCancel;
            // The id is fixed at 0, so each new message replaces the previous notification instead
            // of adding another.
            notificationManager.Notify(0, notification);
            MessagingCenter.Send<string, string[]>("App", "RemoteNotification", new[] { title, body, alertType, alertReference ?? "", messageReference, "true", from, subtitle, eventRef, to, location, attachment });
        }

    }
}
