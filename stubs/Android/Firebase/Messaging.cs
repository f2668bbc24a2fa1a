// Stand-in for Firebase Cloud Messaging: the service base class and the message the device delivers with `push`.
using System.Collections.Generic;
using Android.Content;
using Android.OS;

namespace Firebase.Messaging
{
    public class RemoteMessage : Java.Lang.Object
    {
        public RemoteMessage(string from, IDictionary<string, string> data)
        {
            From = from;
            Data = data;
        }

        public string From { get; }

        public IDictionary<string, string> Data { get; }
    }

    public class FirebaseMessagingService : Android.App.Service
    {
        public virtual void OnMessageReceived(RemoteMessage message)
        {
        }

        public virtual void OnNewToken(string token)
        {
        }

        public override IBinder OnBind(Intent intent) => null;
    }
}
