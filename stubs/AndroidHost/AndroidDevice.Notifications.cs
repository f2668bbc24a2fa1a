// Stand-in for the phone's push delivery (Firebase), alarm clock, notification shade and home key: the device commands push, alarms, fire, notifications and home.
using System;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Android.App;
using Android.Content;
using Firebase.Messaging;
using Xamarin.Forms.Platform.Android;

namespace AndroidHost
{
    public partial class AndroidDevice
    {
        /// <summary>A push message arrives as Firebase delivers it: KEY=VALUE pairs (a value runs to the next KEY=) become the data the app's messaging service receives.</summary>
        public void Push(string arguments)
        {
            var data = Regex.Matches(arguments, @"(\w+)=(.*?)(?=\s+\w+=|$)").ToDictionary(m => m.Groups[1].Value, m => m.Groups[2].Value.Trim());
            if (data.Count == 0)
                throw new DeviceException("push KEY=VALUE…, e.g. push title=Hello body=Welcome type=message");
            Step(() =>
            {
                // The manifest's service for "com.google.firebase.MESSAGING_EVENT".
                var type = Assembly.Load(AppAssembly).GetTypes().FirstOrDefault(t => typeof(FirebaseMessagingService).IsAssignableFrom(t)
                    && t.GetCustomAttributes<IntentFilterAttribute>().Any(f => f.Actions.Contains("com.google.firebase.MESSAGING_EVENT")))
                    ?? throw new DeviceException("the app has no messaging service");
                var service = (FirebaseMessagingService)Activator.CreateInstance(type);
                service.OnCreate();
                service.OnMessageReceived(new RemoteMessage("device", data));
            });
        }

        /// <summary>Prints the alarms the app has set: when each goes off, what it starts, its request code and extras.</summary>
        public void Alarms()
        {
            var lines = MainLooper.Invoke(() => AlarmClock.Scheduled.Select((a, i) =>
                $"{i + 1}. in {TimeSpan.FromMilliseconds(Math.Max(0, a.TriggerAt - Android.OS.SystemClock.ElapsedRealtime())):d\\.hh\\:mm\\:ss} → {a.Operation.Intent.ComponentType.Name} #{a.Operation.RequestCode}: {Extras(a.Operation.Intent)}").ToList());
            Out.WriteLine(lines.Count == 0 ? "(no alarms set)" : "alarms:\n" + string.Join("\n", lines));
            Out.Flush();
        }

        /// <summary>Lets the alarms that are due go off (`fire all`: every alarm set, as if their time had come).</summary>
        public void Fire(string arguments)
        {
            Step(() =>
            {
                int fired = AlarmClock.FireDue(arguments.Equals("all", StringComparison.OrdinalIgnoreCase) ? long.MaxValue / 2 : 0);
                Out.WriteLine($"{fired} alarm(s) went off");
            });
        }

        /// <summary>Prints the notifications shown (numbered); `notifications N` taps notification N.</summary>
        public void Notifications(string arguments)
        {
            if (arguments.Length > 0)
            {
                Step(() =>
                {
                    var posted = Shade.Posted.Keys.ToList();
                    if (!int.TryParse(arguments, out int n) || n < 1 || n > posted.Count)
                        throw new DeviceException($"there is no notification {arguments}");
                    Shade.Open(posted[n - 1]);
                });
                return;
            }
            var lines = MainLooper.Invoke(() => Shade.Posted.Values.Select((p, i) =>
                $"{i + 1}. [{p.ChannelId ?? "no channel"}, icon {IconName(p.SmallIcon)}{(p.Category != null ? ", " + p.Category : "")}] {p.ContentTitle} — {p.ContentText}").ToList());
            Out.WriteLine(lines.Count == 0 ? "(no notifications)" : "notifications:\n" + string.Join("\n", lines));
            Out.Flush();
        }

        /// <summary>Presses the home key: the app goes to the background (a tapped notification brings it back).</summary>
        public void Home()
        {
            MainLooper.Invoke(() => Activity.PerformPause());
            MainLooper.WaitIdle(TimeSpan.FromSeconds(60));
            Out.WriteLine("(home screen: the app is in the background)");
            Out.Flush();
        }

        AlarmManager AlarmClock => (AlarmManager)AndroidApplication.GetSystemService(Context.AlarmService);

        NotificationManager Shade => NotificationManager.FromContext(AndroidApplication);

        static string Extras(Intent intent) => string.Join(", ", intent.StringExtras.Select(e => $"{e.Key}={e.Value}"));

        /// <summary>The drawable's name in the app's Resource class.</summary>
        static string IconName(int id)
        {
            var drawable = Assembly.Load(AppAssembly).GetTypes().FirstOrDefault(t => t.Name == "Drawable" && t.DeclaringType?.Name == "Resource");
            return drawable?.GetFields().FirstOrDefault(f => f.IsLiteral && f.GetRawConstantValue() is int value && value == id)?.Name ?? id.ToString();
        }
    }
}
