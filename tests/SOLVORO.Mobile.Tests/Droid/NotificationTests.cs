/*
 * Covers reminders and push messages on the Android side. Alarms reads the app's scheduled alarms
 * from the AlarmManager, and Shade reads posted notifications from the NotificationManager.
 * Reminder tests follow an alarm from scheduling, through firing, to the posted notification and
 * the page its tap opens. Push tests send a message to the device and check that it becomes a
 * dialog while the app is in front and a notification after Home. Each test launches its own app
 * and disposes it through using.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Android.App;
using Android.Content;
using SOLVORO.Mobile.Core.Helpers;
using SOLVORO.Mobile.Core.Pages;
using SOLVORO.Mobile.Droid.Activities;
using SOLVORO.Mobile.Tests.Harness;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace SOLVORO.Mobile.Tests.Droid
{
    /// <summary>
    /// Local activity reminders (NotificationService, the alarm, NotificationScheduleReceiver, the tap) and
    /// push messages (MyFirebaseMessagingService in the foreground and the background).
    /// </summary>
    public class NotificationTests
    {
        [Fact]
        public void AnActivityReminderGoesOffAsANotificationThatOpensTheActivity()
        {
            using var app = LaunchRegistered();
            // Registration leaves an alarm for the keynote, found by the 'reference' extra on its
            // pending intent.
            var keynote = Alarms().Single(a => a.Operation.Intent.GetStringExtra("reference") == "act-keynote");
            Assert.Equal("activity", keynote.Operation.Intent.GetStringExtra("alertType"));

            // Firing the scheduled alarms lets the receiver post their notifications.
            app.Device.Fire("all");

            // The title is the activity's name with ' - Reminder' appended.
            var notification = Shade().Posted.Values.Single(n => n.ContentTitle == "Opening keynote - Reminder");
            Assert.Equal(MainActivity.NotificationChannelId, notification.ChannelId);
            Assert.Equal(SOLVORO.Mobile.Droid.Resource.Drawable.mail, notification.SmallIcon);
            Assert.Equal("The keynote starts in 30 minutes.", notification.ContentText);
            // The tap intent carries NotificationType 'Local'.
            Assert.Equal("Local", notification.ContentIntent.Intent.GetStringExtra("NotificationType"));

            // The notification is opened by its key in Posted, found by matching the notification
            // object itself.
            app.Device.Step(() => Shade().Open(Shade().Posted.Single(n => n.Value == notification).Key));

            Assert.IsType<EventPage>(app.Device.CurrentPage);
            Assert.Contains("=== Opening keynote [EventPage] ===", app.Device.Show());
            Assert.Empty(app.Device.Crashes);
        }

        [Fact]
        public void AReminderIsSetForItsTimeUnderTheActivityIdAndCancelledByIt()
        {
            using var app = AppHarness.Launch();
            var reminders = DependencyService.Get<INotificationService>();

            // The last argument, 42 here and 43 on the next call, becomes the pending intent's
            // request code. The later checks and the cancel use that code.
            reminders.ShowLocalNotification("Lunch", "Lunch soon.", "activity", "act-lunch", DateTime.Now.AddMinutes(5), "e1", "Summit", 42);
            reminders.ShowLocalNotification("Now", "Right away.", "activity", "act-now", null, "e1", "Summit", 43);

            var lunch = Alarms().Single(a => a.Operation.RequestCode == 42);
            Assert.Equal(AlarmType.ElapsedRealtimeWakeup, lunch.Type);
            // The trigger is on the elapsed-realtime clock. Five minutes ahead is 300,000 ms, and
            // the lower bound of 295,000 allows for time passed between the call and this check.
            Assert.InRange(lunch.TriggerAt - Android.OS.SystemClock.ElapsedRealtime(), 295_000, 300_000);
            Assert.Equal("act-lunch", lunch.Operation.Intent.GetStringExtra("reference"));
            // A null time schedules the alarm for now, within one second.
            Assert.InRange(Alarms().Single(a => a.Operation.RequestCode == 43).TriggerAt - Android.OS.SystemClock.ElapsedRealtime(), 0, 1_000);

            // Cancelling by request code removes only that alarm, leaving 43.
            reminders.CancelLocalNotification(42);

            Assert.Equal(new[] { 43 }, Alarms().Select(a => a.Operation.RequestCode));
        }

        [Fact]
        public void APushReachesTheOpenAppAsAnAlert()
        {
            using var app = AppHarness.Launch();

            // Push takes space-separated key=value pairs. With the app in front, the message
            // becomes a dialog and nothing is posted.
            app.Device.Push("title=Gate change body=Meet at gate 5 type=message");

            Assert.Equal("Gate change", app.Device.Dialog?.Title);
            Assert.Equal("Meet at gate 5", app.Device.Dialog.Message);
            Assert.Empty(Shade().Posted);
        }

        [Fact]
        public void APushInTheBackgroundIsANotificationWhoseTapShowsTheLatestMessage()
        {
            using var app = AppHarness.Launch();
            // Home sends the app to the background, so the pushes that follow become
            // notifications.
            app.Device.Home();

            app.Device.Push("title=Dinner moved body=Now at 20:00 type=message");
            app.Device.Push("title=Dinner moved again body=Now at 21:00 type=message");

            Assert.Null(app.Device.Dialog);
            // Two pushes leave one posted notification, with the message category.
            var notification = Shade().Posted.Values.Single();
            Assert.Equal(MainActivity.NotificationChannelId, notification.ChannelId);
            Assert.Equal("msg", notification.Category);
            // Opening the first entry brings the app to the foreground and shows the later
            // message's title.
            app.Device.Notifications("1");
            Assert.Equal("Dinner moved again", app.Device.Dialog?.Title);
            Assert.True(Core.App.IsInForeground);
        }

        [Fact]
        public void ANewPushTokenIsKeptInSettings()
        {
            using var app = AppHarness.Launch();

            // The service's token callback is called directly inside Step, and the token must be
            // readable from Settings afterwards.
            app.Device.Step(() => new MyFirebaseMessagingService().OnNewToken("token-1"));

            Assert.Equal("token-1", Settings.PushNotitificationToken);
        }

        /// <summary>
        /// Registers the sample guest on a fresh device, then starts the app again (on HomePage, which syncs the guest).
        /// </summary>
        internal static AppHarness LaunchRegistered()
        {
            var app = AppHarness.Launch();
            var screen = app.Device.Show();
            // The code is typed into the entry found by its numbered '[Enter code]' line.
            app.Device.Type(int.Parse(Regex.Match(screen, @"^(\d+)\. \[Enter code\]", RegexOptions.Multiline).Groups[1].Value), "ANNA01");
            app.Restart();
            return app;
        }

        private static (AlarmType Type, long TriggerAt, PendingIntent Operation)[] Alarms()
        {
            // Read on the main looper. ToArray returns a new array, so later scheduling does not
            // change what the caller holds.
            return MainLooper.Invoke(() => ((AlarmManager)Android.App.Application.Context.GetSystemService(Context.AlarmService)).Scheduled.ToArray());
        }

        private static NotificationManager Shade()
        {
            return NotificationManager.FromContext(Android.App.Application.Context);
        }
    }
}
