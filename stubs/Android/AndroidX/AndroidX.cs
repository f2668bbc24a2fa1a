// Stand-in for AndroidX: NotificationCompat.Builder (builds the stand-in Notification) and AppCompatActivity.
using Android.App;
using Android.Content;

namespace AndroidX.Core.App
{
    public static class NotificationCompat
    {
        public class Builder : Java.Lang.Object
        {
            private readonly Notification _notification = new Notification();

            public Builder(Context context)
            {
            }

            public Builder(Context context, string channelId)
            {
                _notification.ChannelId = channelId;
            }

            public Builder SetContentTitle(string title)
            {
                _notification.ContentTitle = title;
                return this;
            }

            public Builder SetContentText(string text)
            {
                _notification.ContentText = text;
                return this;
            }

            public Builder SetCategory(string category)
            {
                _notification.Category = category;
                return this;
            }

            public Builder SetSmallIcon(int icon)
            {
                _notification.SmallIcon = icon;
                return this;
            }

            public Builder SetContentIntent(PendingIntent intent)
            {
                _notification.ContentIntent = intent;
                return this;
            }

            public Builder SetAutoCancel(bool autoCancel)
            {
                _notification.Flags = autoCancel ? _notification.Flags | NotificationFlags.AutoCancel : _notification.Flags & ~NotificationFlags.AutoCancel;
                return this;
            }

            /// <summary>
            /// Hands out the same Notification on every call, so setters called after Build change
            /// notifications already built; the platform builder makes a new one per build.
            /// </summary>
            public Notification Build() => _notification;
        }
    }
}

namespace AndroidX.AppCompat.App
{
    public class AppCompatActivity : Activity
    {
    }
}
