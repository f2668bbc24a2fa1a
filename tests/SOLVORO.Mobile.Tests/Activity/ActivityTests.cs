/*
 * Runs the app headlessly through AppHarness and checks what a guest sees and what the back end
 * stores. Each test launches a fresh device, types a sample guest's code into the code entry,
 * restarts onto the home page, then taps through the itinerary into an activity. Screens are read
 * as text from Device.Show, taps go by visible label or by item number, and Step runs code on the
 * device, such as navigating through INavigationService or editing a view model. Back-end state is
 * read with GET /store/Guests and changed with POSTs, so each assertion can check the page and the
 * server separately.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using System.Threading;
using SkiaSharp;
using SOLVORO.Mobile.Core.Controls;
using SOLVORO.Mobile.Core.Pages;
using SOLVORO.Mobile.Core.Services;
using SOLVORO.Mobile.Core.ViewModels;
using SOLVORO.Mobile.Core.ViewModels.Base;
using SOLVORO.Mobile.Core.ViewModels.Itinerary;
using SOLVORO.Mobile.Tests.Harness;
using Xamarin.Forms;
using Xunit;
using ZXing;
using ZXing.Common;

namespace SOLVORO.Mobile.Tests.ActivityDetail
{
    /// <summary>
    /// The activity detail page (opened from the itinerary or a home card), the bookable activity
    /// page and the location map, for the sample guests ANNA01 and BEN02.
    /// </summary>
    public class ActivityTests
    {
        /// <summary>
        /// External references of the two sample guests and of the host. Entry and Guest match
        /// /store/Guests on these, and Post sends one as GuestExternalReference.
        /// </summary>
        private const string Anna = "a0000000-0000-0000-0000-000000000001";
        private const string Ben = "a0000000-0000-0000-0000-000000000002";
        private const string Host = "a0000000-0000-0000-0000-000000000003";

        [Fact]
        public void OpeningAnActivityFromTheItineraryShowsItsDetail()
        {
            using var app = LaunchRegistered();

            // The device starts on the home page, so OpenFromItinerary first navigates to the
            // itinerary and then taps the row and its Details.
            OpenFromItinerary(app, "WELCOME DINNER");

            Assert.IsType<EventPage>(app.Device.CurrentPage);
            var screen = app.Device.Show();
            Assert.Contains("=== Welcome dinner [EventPage] ===", screen);
            Assert.Contains("Hotel Tejo", screen);
            Assert.Contains("Hugo Marques", screen);
            Assert.Contains("Dinner on the hotel terrace.", screen);
            Assert.Contains("(Accept)", screen);
            Assert.Contains("(Decline)", screen);
            Assert.Empty(app.Device.Crashes);
        }

        [Fact]
        public void AcceptingTheRsvpShowsAtOnceOnThePageAndTheItineraryAndReachesTheBackEnd()
        {
            using var app = LaunchRegistered();
            OpenItinerary(app);
            // Row takes only the first screen line containing the name, so the status is checked
            // on the dinner's own row rather than anywhere on the page.
            Assert.Contains("Awaiting RSVP", Row(app.Device.Show(), "WELCOME DINNER"));
            OpenFromItinerary(app, "WELCOME DINNER");

            app.Device.Tap("Accept");

            Assert.DoesNotContain("(Accept)", app.Device.Show());
            Assert.Contains("You are attending.", app.Device.Show());
            // Entry reads the back end directly, so a non-null RsvpAcceptDate shows the accept
            // reached the server, not just the page.
            Assert.NotNull(Entry(app, Anna, "act-welcome")["RsvpAcceptDate"]);
            app.Device.Tap("Go to itinerary");
            Assert.IsType<ItineraryPage>(app.Device.CurrentPage);
            Assert.DoesNotContain("Awaiting RSVP", Row(app.Device.Show(), "WELCOME DINNER"));
            Assert.Contains("Accepted", Row(app.Device.Show(), "WELCOME DINNER"));
            Assert.Empty(app.Device.Crashes);
        }

        [Fact]
        public void AHostCheckInActivityShowsAQrCodeOfItsCheckInText()
        {
            using var app = LaunchRegistered();
            OpenFromItinerary(app, "WELCOME DINNER");

            Assert.Contains("Show this code to your host to check in.", app.Device.Show());
            // The code image is looked up by AutomationId across the whole logical tree. Single
            // fails the test if the page has no such image or more than one.
            var code = app.Device.CurrentPage.LogicalChildren.SelectMany(Descendants).OfType<Image>().Single(i => i.AutomationId == "CheckInCode");
            var png = ((StreamImageSource)code.Source).Stream(CancellationToken.None).Result;
            // Copying to Bgra8888 makes the byte layout match the BGRA32 format handed to
            // RGBLuminanceSource, whatever colour type Decode produced.
            using var bitmap = SKBitmap.Decode(png).Copy(SKColorType.Bgra8888);
            var source = new RGBLuminanceSource(bitmap.Bytes, bitmap.Width, bitmap.Height, RGBLuminanceSource.BitmapFormat.BGRA32);
            var result = new MultiFormatReader().decode(new BinaryBitmap(new HybridBinarizer(source)));
            Assert.Equal(BarcodeFormat.QR_CODE, result.BarcodeFormat);
            // The encoded text is "checkin=" followed by the guest reference, a comma and the
            // activity reference, here ending in ",act-welcome".
            Assert.Equal($"checkin={Anna},act-welcome", result.Text);
        }

        [Fact]
        public void SelfCheckInMarksTheGuestCheckedInAndPlaysTheSystemSound()
        {
            using var app = LaunchRegistered();
            OpenFromItinerary(app, "OPENING KEYNOTE");

            app.Device.Tap("Check in");

            Assert.DoesNotContain("(Check in)", app.Device.Show());
            Assert.NotNull(Entry(app, Anna, "act-keynote")["CheckedInDate"]);
            // The check-in sound shows only in the device's output log, as a "> play:" line.
            Assert.Contains("> play: tone CdmaPip", app.Output.ToString());
        }

        [Fact]
        public void DirectionsOpenTheMapAtTheActivitysLocationInItsMode()
        {
            using var app = LaunchRegistered();
            OpenFromItinerary(app, "WELCOME DINNER");

            app.Device.Tap("Get directions");

            // The Map stub's ModeLetter gives "d" for both Default and Driving, so this activity's
            // mode is one of those two. The location name follows in parentheses.
            Assert.Contains("> open map: google.navigation:q=38.7092,-9.1366&mode=d (Hotel Tejo)", app.Output.ToString());
        }

        [Fact]
        public void TheLocationOpensTheMapPageWithItsPin()
        {
            using var app = LaunchRegistered();
            OpenFromItinerary(app, "WELCOME DINNER");

            app.Device.Tap("Hotel Tejo");

            var page = Assert.IsType<MapDetailPage>(app.Device.CurrentPage);
            var screen = app.Device.Show();
            Assert.Contains("=== Hotel Tejo [MapDetailPage] ===", screen);
            Assert.Contains("Rua Augusta 1, 1100-048 Lisbon, Portugal", screen);
            Assert.Contains("The event hotel.", screen);
            // The detail map carries exactly one pin, and it belongs to the tapped location.
            Assert.Equal(new[] { "loc-hotel" }, Map(page).Locations.Select(l => l.ExternalReference));
            Assert.True(System.IO.File.Exists(((FileImageSource)page.LogicalChildren.SelectMany(Descendants).OfType<Image>().First().Source).File));
        }

        [Fact]
        public void TheMapTabPinsAllTheEventsLocationsAndAPinOpensItsLocation()
        {
            using var app = LaunchRegistered();

            // The regex finds the numbered line that holds nothing but a tap target with that
            // glyph. Group 1 is the line's number, and Tap takes that number in place of a label.
            app.Device.Tap(Regex.Match(app.Device.Show(), @"^(\d+)\. \(tap: \uf3c5\)$", RegexOptions.Multiline).Groups[1].Value);

            var page = Assert.IsType<MapDetailPage>(app.Device.CurrentPage);
            // The references are sorted so the test does not depend on the order the map lists its
            // pins.
            Assert.Equal(new[] { "loc-hotel", "loc-square", "loc-venue" }, Map(page).Locations.Select(l => l.ExternalReference).OrderBy(r => r));
            app.Device.Tap("Centro de Congressos");
            Assert.Contains("=== Centro de Congressos [MapDetailPage] ===", app.Device.Show());
            Assert.Empty(app.Device.Crashes);
        }

        [Fact]
        public void ABookableActivityCanBeLeftAndJoined()
        {
            using var app = LaunchRegistered("BEN02");
            app.Device.Tap("OLD TOWN WALKING TOUR");
            app.Device.Tap("Booking");
            Assert.IsType<BookableActivityDetailPage>(app.Device.CurrentPage);

            // The BEN02 guest starts out booked on the tour, so the page first offers Leave.
            app.Device.Tap("Leave");
            Assert.Contains("(Join)", app.Device.Show());
            // Leaving removes the guest's entry on the back end; Entry returns null when no entry
            // matches.
            Assert.Null(Entry(app, Ben, "act-tour"));

            app.Device.Tap("Join");
            Assert.Contains("(Leave)", app.Device.Show());
            Assert.NotNull(Entry(app, Ben, "act-tour"));
            Assert.Empty(app.Device.Crashes);
        }

        [Fact]
        public void JoiningAFullActivityIsRefusedAsTheBackEndAnswers()
        {
            // The host takes the tour's last place through the back end. The app then opens the
            // bookable page directly, with the activity reference as its navigation parameter,
            // because the ANNA01 guest has no itinerary row for the tour.
            using var app = LaunchRegistered();
            // BEN02 has one of the tour's two places; the host takes the other.
            Post(app, "/activity/join", $"{{\"ActivityExternalReference\":\"act-tour\",\"GuestExternalReference\":\"{Host}\"}}");
            app.Device.Step(() => ViewModelLocator.Resolve<INavigationService>().NavigateToAsync<BookableActivityDetailViewModel>("act-tour"));

            app.Device.Tap("Join");

            // The refusal is shown as a dialog line, and OK dismisses it.
            Assert.Contains("| This activity is full.", app.Device.Show());
            app.Device.Tap("OK");
            Assert.Contains("(Join)", app.Device.Show());
            // After the refusal the guest still has no entry for the tour on the back end.
            Assert.Null(Entry(app, Anna, "act-tour"));
        }

        [Fact]
        public void DeletingAPersonalActivityCancelsItsReminder()
        {
            using var app = LaunchRegistered();
            OpenItinerary(app);
            app.Device.Tap("Add activity");
            // Two days ahead keeps the 21:00 start, and the reminder 30 minutes before it, in the
            // future.
            var day = DateTime.Today.AddDays(2);
            app.Device.Step(() =>
            {
                var form = (AddActivityViewModel)app.Device.CurrentPage.BindingContext;
                form.Name = "Fado night";
                // The chained assignment puts the start and the end on the same day.
                form.StartDate = form.EndDate = day;
                form.StartTime = new TimeSpan(21, 0, 0);
                form.EndTime = new TimeSpan(23, 0, 0);
            });
            app.Device.Tap("Save");
            // The organiser adds a reminder to it; the next refresh sets it on the device.
            var fado = Guest(app, Anna)["Activities"].AsArray().Single(a => (string)a["Name"] == "Fado night");
            var reference = (string)fado["ExternalReference"];
            // The saved entry is edited as JSON: a 30-minute reminder, an English translation
            // carrying the reminder text, and the guest's reference. It is then posted back
            // through /activity/save.
            fado["ReminderNotificationInMinutes"] = 30;
            fado["Translations"] = JsonNode.Parse("[{\"Culture\":\"en\",\"Name\":\"Fado night\",\"ReminderText\":\"Fado starts soon.\"}]");
            fado["GuestExternalReference"] = Anna;
            Post(app, "/activity/save", fado.ToJsonString());
            // Leaving and reopening the itinerary makes it load again, which is when the device
            // sets the reminder.
            app.Device.Back();
            OpenItinerary(app);
            Assert.Contains(reference, Alarms());
            OpenFromItinerary(app, "FADO NIGHT");

            app.Device.Tap("Delete activity");

            Assert.IsType<ItineraryPage>(app.Device.CurrentPage);
            Assert.DoesNotContain(reference, Alarms());
            // Deleting does two things checked here: the alarm disappears from the device and the
            // entry disappears from the back end.
            Assert.Null(Entry(app, Anna, reference));
        }

        /// <summary>
        /// Registers the sample guest on a fresh device, then starts the app again (on HomePage).
        /// </summary>
        private static AppHarness LaunchRegistered(string uniqueCode = "ANNA01")
        {
            var app = AppHarness.Launch();
            var screen = app.Device.Show();
            // The code entry is found as the numbered line "N. [Enter code]", and the code is
            // typed into item N.
            app.Device.Type(int.Parse(Regex.Match(screen, @"^(\d+)\. \[Enter code\]", RegexOptions.Multiline).Groups[1].Value), uniqueCode);
            app.Restart();
            return app;
        }

        private static void OpenItinerary(AppHarness app)
        {
            app.Device.Step(() => ViewModelLocator.Resolve<INavigationService>().NavigateToAsync<ItineraryViewModel>());
        }

        /// <summary>
        /// Taps the activity on the itinerary, then its Details.
        /// </summary>
        private static void OpenFromItinerary(AppHarness app, string name)
        {
            // A second navigation is skipped when the itinerary is already showing, so callers
            // that opened it themselves keep that page.
            if (!(app.Device.CurrentPage is ItineraryPage))
                OpenItinerary(app);
            app.Device.Tap(name);
            app.Device.Tap("Details");
        }

        private static CustomMap Map(Page page)
        {
            return page.LogicalChildren.SelectMany(Descendants).OfType<CustomMap>().Single();
        }

        private static System.Collections.Generic.IEnumerable<Element> Descendants(Element element)
        {
            // Walks the tree depth-first, starting with the element itself, so a page's own
            // children are included as well.
            return new[] { element }.Concat(element.LogicalChildren.SelectMany(Descendants));
        }

        /// <summary>
        /// The activities whose reminders are set on the device.
        /// </summary>
        private static string[] Alarms()
        {
            var alarms = (Android.App.AlarmManager)Android.App.Application.Context.GetSystemService(Android.Content.Context.AlarmService);
            // Each scheduled alarm's pending intent carries the activity's reference in its
            // "reference" extra.
            return alarms.Scheduled.Select(a => a.Operation.Intent.GetStringExtra("reference")).ToArray();
        }

        private static string Row(string screen, string text)
        {
            // First throws when no line contains the text, so a missing row fails the test rather
            // than yielding an empty string.
            return screen.Split('\n').First(l => l.Contains(text));
        }

        /// <summary>
        /// The guest's entry for the activity on the back end, or null.
        /// </summary>
        private static JsonNode Entry(AppHarness app, string guest, string activity)
        {
            // The entry is matched by the activity's ExternalReference. FirstOrDefault gives null
            // when the guest has no entry for it.
            return Guest(app, guest)["Activities"].AsArray().FirstOrDefault(a => (string)a["ExternalReference"] == activity);
        }

        private static JsonNode Guest(AppHarness app, string guest)
        {
            using var client = new HttpClient();
            var guests = JsonNode.Parse(client.GetStringAsync(app.ApiUrl + "/store/Guests").Result).AsArray();
            // Single fails if the guest is missing or listed twice.
            return guests.Single(g => (string)g["ExternalReference"] == guest);
        }

        private static JsonNode Post(AppHarness app, string path, string json)
        {
            using var client = new HttpClient();
            var response = client.PostAsync(app.ApiUrl + path, new StringContent(json, Encoding.UTF8, "application/json")).Result;
            var result = JsonNode.Parse(response.Content.ReadAsStringAsync().Result);
            // The back end's whole answer becomes the assertion message, so a refused POST shows
            // why it was refused.
            Assert.True((bool)result["Success"], result.ToJsonString());
            return result;
        }
    }
}
