// Stand-in for Android.App: Application, Activity and Service lifecycles, the manifest attributes, PendingIntent,
// notifications (NotificationManager keeps what is posted) and AlarmManager (keeps scheduled alarms and fires due ones).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    public class Application : Context
    {
        private readonly Dictionary<string, Java.Lang.Object> _services = new Dictionary<string, Java.Lang.Object>();
        internal readonly List<PendingIntent> PendingIntents = new List<PendingIntent>();

        public Application(IntPtr javaReference, JniHandleOwnership transfer)
        {
            Current = this;
        }

        /// <summary>The running application.</summary>
        internal static Application Current { get; private set; }

        public static Context Context => Current;

        /// <summary>The activity on top of the task.</summary>
        internal Activity TopActivity { get; set; }

        public virtual void OnCreate()
        {
        }

        internal Java.Lang.Object GetService(string name)
        {
            if (!_services.TryGetValue(name, out var service))
            {
                service = name == AlarmService ? new AlarmManager()
                    : name == NotificationService ? new NotificationManager()
                    : name == AudioService ? (Java.Lang.Object)new Android.Media.AudioManager()
                    : null;
                _services[name] = service;
            }
            return service;
        }

        /// <summary>Delivers an activity intent as Android does: to the activity on top when it is of the same class, else to a new one.</summary>
        internal void StartActivity(Intent intent)
        {
            if (TopActivity != null && TopActivity.GetType() == intent.ComponentType)
            {
                // Paused, handed the intent, resumed: so a tapped notification brings the app to the foreground.
                TopActivity.PerformPause();
                TopActivity.PerformNewIntent(intent);
                TopActivity.PerformResume();
                return;
            }
            var activity = (Activity)Activator.CreateInstance(intent.ComponentType);
            activity.Intent = intent;
            activity.PerformCreate(null);
            activity.PerformResume();
        }
    }

    public class Activity : Context
    {
        private View _contentView;

        public Intent Intent { get; set; }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnNewIntent(Intent intent)
        {
        }

        protected virtual void OnResume()
        {
        }

        protected virtual void OnPause()
        {
        }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Android.Content.PM.Permission[] grantResults)
        {
        }

        public virtual void SetContentView(View view)
        {
            _contentView = view;
        }

        public View FindViewById(int id) => _contentView?.FindViewById(id);

        // What Android's activity manager does; the device (stubs/AndroidHost) calls these.
        public void PerformCreate(Bundle savedInstanceState)
        {
            if (Intent == null)
            {
                Intent = new Intent(Application.Context, GetType());
            }
            Application.Current.TopActivity = this;
            Plugin.CurrentActivity.CrossCurrentActivity.ActivityShown(this);
            OnCreate(savedInstanceState);
        }

        public void PerformNewIntent(Intent intent)
        {
            OnNewIntent(intent);
        }

        public void PerformResume()
        {
            // Only a paused activity resumes, and only a resumed one pauses.
            if (IsResumed)
            {
                return;
            }
            IsResumed = true;
            Plugin.CurrentActivity.CrossCurrentActivity.ActivityShown(this);
            OnResume();
        }

        public void PerformPause()
        {
            if (!IsResumed)
            {
                return;
            }
            IsResumed = false;
            OnPause();
        }

        /// <summary>True while the activity is in the foreground.</summary>
        public bool IsResumed { get; private set; }
    }

    public enum StartCommandResult
    {
        Sticky = 1,
        NotSticky = 2
    }

    [Flags]
    public enum StartCommandFlags
    {
        Redelivery = 1,
        Retry = 2
    }

    public abstract class Service : Context
    {
        public virtual void OnCreate()
        {
        }

        public virtual StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId) => StartCommandResult.Sticky;

        public abstract IBinder OnBind(Intent intent);

        public virtual void OnDestroy()
        {
        }
    }

    [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class)]
    public sealed class ApplicationAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public Android.Content.PM.LaunchMode LaunchMode { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute
    {
        public bool Exported { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions)
        {
            Actions = actions;
        }

        public string[] Actions { get; }
    }

    [Flags]
    public enum PendingIntentFlags
    {
        Mutable = 0x2000000,
        Immutable = 0x4000000,
        UpdateCurrent = 0x8000000
    }

    public class PendingIntent : Java.Lang.Object
    {
        private readonly bool _broadcast;

        private PendingIntent(bool broadcast, int requestCode, Intent intent)
        {
            _broadcast = broadcast;
            RequestCode = requestCode;
            Intent = intent;
        }

        public int RequestCode { get; }

        /// <summary>The intent it sends, for the device to show.</summary>
        public Intent Intent { get; }

        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => Get(false, requestCode, intent, flags);

        public static PendingIntent GetBroadcast(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => Get(true, requestCode, intent, flags);

        /// <summary>As on Android, the same kind, target and request code give the same PendingIntent; UpdateCurrent replaces its extras.</summary>
        private static PendingIntent Get(bool broadcast, int requestCode, Intent intent, PendingIntentFlags flags)
        {
            var known = Application.Current.PendingIntents;
            var existing = known.FirstOrDefault(p => p._broadcast == broadcast && p.RequestCode == requestCode && p.Intent.ComponentType == intent.ComponentType);
            if (existing == null)
            {
                existing = new PendingIntent(broadcast, requestCode, intent);
                known.Add(existing);
            }
            else if (flags.HasFlag(PendingIntentFlags.UpdateCurrent))
            {
                existing.Intent.ReplaceExtras(intent);
            }
            return existing;
        }

        /// <summary>Performs the operation: a broadcast goes to a new receiver, an activity intent to the activity.</summary>
        public void Send()
        {
            if (_broadcast)
            {
                var receiver = (BroadcastReceiver)Activator.CreateInstance(Intent.ComponentType);
                receiver.OnReceive(Application.Context, Intent);
            }
            else
            {
                Application.Current.StartActivity(Intent);
            }
        }
    }

    [Flags]
    public enum NotificationFlags
    {
        AutoCancel = 16
    }

    public enum NotificationImportance
    {
        Default = 3,
        High = 4
    }

    public class Notification : Java.Lang.Object
    {
        public NotificationFlags Flags { get; set; }

        // Filled by NotificationCompat.Builder; read by the device.
        public string ChannelId { get; internal set; }
        public string ContentTitle { get; internal set; }
        public string ContentText { get; internal set; }
        public string Category { get; internal set; }
        public int SmallIcon { get; internal set; }
        public PendingIntent ContentIntent { get; internal set; }
    }

    public class NotificationChannel : Java.Lang.Object
    {
        public NotificationChannel(string id, string name, NotificationImportance importance)
        {
            Id = id;
            Name = name;
            Importance = importance;
        }

        public string Id { get; }
        public string Name { get; }
        public NotificationImportance Importance { get; }
    }

    public class NotificationManager : Java.Lang.Object
    {
        private readonly Dictionary<string, NotificationChannel> _channels = new Dictionary<string, NotificationChannel>();
        private readonly SortedDictionary<int, Notification> _posted = new SortedDictionary<int, Notification>();

        internal NotificationManager()
        {
        }

        /// <summary>The notifications shown, by id.</summary>
        public IReadOnlyDictionary<int, Notification> Posted => _posted;

        public static NotificationManager FromContext(Context context) => (NotificationManager)context.GetSystemService(Context.NotificationService);

        public void CreateNotificationChannel(NotificationChannel channel)
        {
            _channels[channel.Id] = channel;
        }

        /// <summary>Shows a notification, replacing one with the same id. From API 26 on, one without a created channel is dropped, as Android does.</summary>
        public void Notify(int id, Notification notification)
        {
            if ((int)Build.VERSION.SdkInt >= 26 && (notification.ChannelId == null || !_channels.ContainsKey(notification.ChannelId)))
            {
                Android.Util.Log.Debug("NotificationManager", $"No channel for notification {id}: dropped");
                return;
            }
            _posted[id] = notification;
        }

        /// <summary>The user taps a notification: its content intent is sent, and an auto-cancel notification goes away.</summary>
        public void Open(int id)
        {
            var notification = _posted[id];
            if (notification.Flags.HasFlag(NotificationFlags.AutoCancel))
            {
                _posted.Remove(id);
            }
            notification.ContentIntent?.Send();
        }
    }

    public enum AlarmType
    {
        RtcWakeup = 0,
        Rtc = 1,
        ElapsedRealtimeWakeup = 2,
        ElapsedRealtime = 3
    }

    public class AlarmManager : Java.Lang.Object
    {
        private readonly List<(AlarmType Type, long TriggerAt, PendingIntent Operation)> _scheduled = new List<(AlarmType, long, PendingIntent)>();

        internal AlarmManager()
        {
        }

        /// <summary>The alarms set and not yet gone off, for the device to show.</summary>
        public IReadOnlyList<(AlarmType Type, long TriggerAt, PendingIntent Operation)> Scheduled => _scheduled;

        /// <summary>Sets an alarm; one already set for the same PendingIntent is replaced.</summary>
        public void Set(AlarmType type, long triggerAtMillis, PendingIntent operation)
        {
            Cancel(operation);
            _scheduled.Add((type, triggerAtMillis, operation));
        }

        public void Cancel(PendingIntent operation)
        {
            _scheduled.RemoveAll(a => a.Operation == operation);
        }

        /// <summary>Lets the alarms that are due within the given time go off, earliest first; returns how many went off.</summary>
        public int FireDue(long withinMillis = 0)
        {
            var due = _scheduled.Where(a => a.TriggerAt - Now(a.Type) <= withinMillis).OrderBy(a => a.TriggerAt - Now(a.Type)).ToList();
            foreach (var alarm in due)
            {
                _scheduled.Remove(alarm);
                alarm.Operation.Send();
            }
            return due.Count;
        }

        private static long Now(AlarmType type) => type == AlarmType.Rtc || type == AlarmType.RtcWakeup ? DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() : SystemClock.ElapsedRealtime();
    }
}
