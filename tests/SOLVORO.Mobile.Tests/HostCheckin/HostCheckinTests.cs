/*
 * Tests host check-in on a device registered with HOST03. LaunchHostCheckin registers the host,
 * restarts the app and opens the check-in tab. Each test then works the screen through Show, Tap,
 * Type, Scan and Nfc. It checks the outcome on the back end by reading the /store/Guests JSON
 * through Guests, StoredGuest and Entry. Number and Line find elements and rows in the text that
 * Show returns.
 */
using System.Linq;
using System.Net.Http;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using SOLVORO.Mobile.Core.Helpers;
using SOLVORO.Mobile.Core.Pages.HostCheckin;
using SOLVORO.Mobile.Core.ViewModels;
using SOLVORO.Mobile.Tests.Harness;
using Syncfusion.XForms.BadgeView;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace SOLVORO.Mobile.Tests.HostCheckin
{
    /// <summary>
    /// Host check-in through the app as launched: the sample host (HOST03) opens check-in from the
    /// menu, searches and checks guests in by name, code or tag, creates a guest and checks a
    /// party in together.
    /// </summary>
    public class HostCheckinTests
    {
        /// <summary>
        /// Stored ExternalReference of the ANNA01 guest, the value Settings.GuestReference takes
        /// after that code registers.
        /// </summary>
        private const string Anna = "a0000000-0000-0000-0000-000000000001";
        /// <summary>
        /// Stored ExternalReference of the BEN02 guest.
        /// </summary>
        private const string Ben = "a0000000-0000-0000-0000-000000000002";
        /// <summary>
        /// Icon glyph that is the check-in tab's only label; OpenCheckinFromMenu looks for it in
        /// Show's "(tap: …)" lines.
        /// </summary>
        private const string CheckinTabIcon = "\uf2f6";

        [Fact]
        public void SearchListsTheGuestsWithTheirGroupsAndLastOnlineBadge()
        {
            using var app = LaunchHostCheckin();

            var screen = app.Device.Show();
            // Three stored guests, the host among them, since the host's reference is checked
            // further down as a guest that is not checked in.
            Assert.Contains("Guests: 3, checked in: 0", screen);
            // The row's first column is the time since the guest was online, given in minutes or
            // hours. The row then holds the name, the relative online text and the email, with the
            // group shown at the end.
            Assert.Matches(@"\| \d+[mh] \| Anna Silva \| online (now|\d+ (min|h) ago) \| anna.silva@example.com \|.*\| VIP", screen);
            Assert.Contains("| 3d | Ben Okafor | online 3 days ago | ben.okafor@example.com |", screen);

            // Online within a day is a green badge, within a week amber.
            var badges = VisualTree.Descendants(app.Device.CurrentPage).OfType<SfBadgeView>().ToDictionary(a => ((GuestSearch)a.BindingContext).Name, a => a.BadgeSettings.BadgeType);
            Assert.Equal(BadgeType.Success, badges["Anna Silva"]);
            Assert.Equal(BadgeType.Warning, badges["Ben Okafor"]);

            // Number finds the search box's element number. Lowercase "okaf" still finds "Okafor",
            // so the search ignores case.
            app.Device.Type(Number(screen, "[search:"), "okaf");

            screen = app.Device.Show();
            Assert.Contains("Ben Okafor", screen);
            Assert.DoesNotContain("Anna Silva", screen);
            Assert.Empty(app.Device.Crashes);
        }

        [Fact]
        public void TappingAGuestChecksThemInOnTheBackEnd()
        {
            using var app = LaunchHostCheckin();

            // This guest is checked in straight away, unlike the one tested below whose tap opens
            // a party page.
            app.Device.Tap("Ben Okafor");

            var screen = app.Device.Show();
            Assert.Contains("Ben Okafor is checked in.", screen);
            Assert.Contains("Checked in", Line(screen, "Ben Okafor"));
            Assert.Contains("Guests: 3, checked in: 1", screen);
            Assert.NotNull(StoredGuest(app, Ben)["CheckinDate"]);
            // The other guest's empty CheckinDate shows that only the tapped guest was checked in.
            Assert.Null(StoredGuest(app, Anna)["CheckinDate"]);
        }

        [Fact]
        public void ANameWithNoMatchOffersToCreateTheGuest()
        {
            using var app = LaunchHostCheckin();

            app.Device.Type(Number(app.Device.Show(), "[search:"), "Carla Mendes");
            Assert.Contains("No guests found.", app.Device.Show());
            app.Device.Tap("Create guest");

            var screen = app.Device.Show();
            Assert.DoesNotContain("No guests found.", screen);
            // The new guest is on the first line that contains an asterisk.
            Assert.Contains("Carla Mendes", Line(screen, "*"));
            // "Carla Mendes" is stored as separate first and last names, split at the space.
            Assert.Contains(Guests(app), g => (string)g["FirstName"] == "Carla" && (string)g["LastName"] == "Mendes");
        }

        [Fact]
        public void CreatingAGuestNeedsAFirstAndLastName()
        {
            using var app = LaunchHostCheckin();

            app.Device.Type(Number(app.Device.Show(), "[search:"), "Carla");
            app.Device.Tap("Create guest");

            // A single word gives no last name, so nothing is created and the store keeps its
            // three guests.
            Assert.Contains("Type the guest's first and last name to create them.", app.Device.Show());
            Assert.Equal(3, Guests(app).Count);
        }

        [Fact]
        public void ScannedCheckinCodeChecksTheGuestInToTheActivity()
        {
            using var app = LaunchHostCheckin();
            app.Device.Tap("QR scanner");

            // The payload "checkin=<reference>,<activity>" checks the guest in to that activity.
            // That sets the activity entry's CheckedInDate but leaves the guest's own CheckinDate
            // empty.
            app.Device.Scan($"checkin={Anna},act-keynote");

            Assert.Contains("Anna Silva is checked in.", app.Device.Show());
            Assert.NotNull(Entry(app, Anna, "act-keynote")["CheckedInDate"]);
            Assert.Null(StoredGuest(app, Anna)["CheckinDate"]);
        }

        [Fact]
        public void ScannedCodeForAnActivityTheGuestIsNotOnIsRefused()
        {
            using var app = LaunchHostCheckin();
            app.Device.Tap("QR scanner");

            app.Device.Scan($"checkin={Ben},act-keynote");

            // The back end's refusal appears after the app's own prefix.
            Assert.Contains("The guest could not be checked in: The guest is not on this activity.", app.Device.Show());
            // The scanner reads again once the message is answered.
            app.Device.Tap("OK");
            // The same guest scanned for an activity they are on is then checked in.
            app.Device.Scan($"checkin={Ben},act-tour");
            Assert.NotNull(Entry(app, Ben, "act-tour")["CheckedInDate"]);
        }

        [Fact]
        public void NfcTagChecksTheGuestInAndAnUnknownTagIsRefused()
        {
            using var app = LaunchHostCheckin();
            app.Device.Tap("NFC scanner");

            app.Device.Nfc("NOPE99");
            // An unknown tag is refused by a message that names the code read.
            Assert.Contains("No guest has the code NOPE99.", app.Device.Show());
            app.Device.Tap("OK");

            app.Device.Nfc("BEN02");
            Assert.Contains("Ben Okafor is checked in.", app.Device.Show());
            Assert.NotNull(StoredGuest(app, Ben)["CheckinDate"]);
            app.Device.Tap("OK");
            // The count on the list goes up only after the message is answered.
            Assert.Contains("Guests: 3, checked in: 1", app.Device.Show());
        }

        [Fact]
        public void NfcTagReadRightAfterRegisteringChecksInAndDoesNotRegisterIt()
        {
            // Unlike LaunchHostCheckin there is no restart, so the app is still in the flow that
            // follows registration when the tag is read.
            using var app = AppHarness.Launch();
            app.Device.Type(Number(app.Device.Show(), "[Enter code]"), "HOST03");
            // Fills the completion form's dropdown so that Submit is accepted.
            app.Device.Type(Number(app.Device.Show(), "[ ▾]"), "Contoso");
            app.Device.Tap("Submit");
            OpenCheckinFromMenu(app);
            app.Device.Tap("NFC scanner");

            app.Device.Nfc("BEN02");

            Assert.IsType<HostCheckinPage>(app.Device.CurrentPage);
            // The host's reference is unchanged, so the tag that was read did not register the
            // BEN02 guest on this device.
            Assert.Equal("a0000000-0000-0000-0000-000000000003", Settings.GuestReference.ToString());
            Assert.NotNull(StoredGuest(app, Ben)["CheckinDate"]);
        }

        [Fact]
        public void GroupCheckinChecksInTheSelectedPartyMembers()
        {
            using var app = LaunchHostCheckin();

            // Anna comes with Ben: her party opens with her selected.
            app.Device.Tap("Anna Silva");
            var screen = app.Device.Show();
            Assert.Contains("=== Anna Silva's party [HostGroupCheckinPage] ===", screen);
            // Takes the text from the tapped guest's row up to the next guest's row and checks
            // that it contains the "[x]" mark. If either row were missing, IndexOf would return -1
            // and Substring would throw.
            Assert.Contains("[x]", screen.Substring(screen.IndexOf("Anna Silva |"), screen.IndexOf("Ben Okafor |") - screen.IndexOf("Anna Silva |")));
            // Tapping a party member toggles their selection, here on.
            app.Device.Tap("Ben Okafor");
            app.Device.Tap("Check in selected");

            Assert.Contains("Checked in: Anna Silva, Ben Okafor.", app.Device.Show());
            app.Device.Tap("OK");
            Assert.IsType<HostCheckinPage>(app.Device.CurrentPage);
            screen = app.Device.Show();
            Assert.Contains("Guests: 3, checked in: 2", screen);
            Assert.Contains("Checked in", Line(screen, "Ben Okafor"));
            Assert.NotNull(StoredGuest(app, Anna)["CheckinDate"]);
            Assert.NotNull(StoredGuest(app, Ben)["CheckinDate"]);
            // The host is not in the party and stays unchecked.
            Assert.Null(StoredGuest(app, "a0000000-0000-0000-0000-000000000003")["CheckinDate"]);
        }

        [Fact]
        public void GroupCheckinWithNobodySelectedChecksNobodyIn()
        {
            using var app = LaunchHostCheckin();
            app.Device.Tap("Anna Silva");

            // The second tap clears the only selection, leaving nobody selected.
            app.Device.Tap("Anna Silva");
            app.Device.Tap("Check in selected");

            Assert.Contains("Select the guests to check in.", app.Device.Show());
            Assert.IsType<HostGroupCheckinPage>(app.Device.CurrentPage);
            Assert.Null(StoredGuest(app, Anna)["CheckinDate"]);
        }

        /// <summary>
        /// Registers the sample host on a fresh device, starts the app again and opens check-in
        /// from the home page's menu.
        /// </summary>
        private static AppHarness LaunchHostCheckin()
        {
            // Not disposed here; the test's using block owns the returned harness.
            var app = AppHarness.Launch();
            // Done registers the host, and no form is submitted before the restart.
            app.Device.Type(Number(app.Device.Show(), "[Enter code]"), "HOST03");
            app.Restart();
            OpenCheckinFromMenu(app);
            return app;
        }

        /// <summary>
        /// Taps the check-in tab of the home page's menu.
        /// </summary>
        private static void OpenCheckinFromMenu(AppHarness app)
        {
            // Matches a whole line of the form "N. (tap: <icon>)", with each line anchored by
            // Multiline; group 1 is the tab's element number.
            var tab = Regex.Match(app.Device.Show(), @"^(\d+)\. \(tap: " + CheckinTabIcon + @"\)$", RegexOptions.Multiline);
            Assert.True(tab.Success, "the host's menu has the check-in tab");
            // Tap takes the element number as its label text.
            app.Device.Tap(tab.Groups[1].Value);
            Assert.IsType<HostCheckinPage>(app.Device.CurrentPage);
        }

        private static JsonArray Guests(AppHarness app)
        {
            using var client = new HttpClient();
            return JsonNode.Parse(client.GetStringAsync(app.ApiUrl + "/store/Guests").Result).AsArray();
        }

        private static JsonNode StoredGuest(AppHarness app, string reference)
        {
            // Single throws if no stored guest, or more than one, has the reference.
            return Guests(app).Single(g => (string)g["ExternalReference"] == reference);
        }

        private static JsonNode Entry(AppHarness app, string guest, string activity)
        {
            // The guest's Activities array holds one entry per activity, each with its own
            // ExternalReference and CheckedInDate.
            return StoredGuest(app, guest)["Activities"].AsArray().Single(a => (string)a["ExternalReference"] == activity);
        }

        private static string Line(string screen, string text)
        {
            // Returns the first row that contains the text; First throws if there is none.
            return screen.Split('\n').First(l => l.Contains(text));
        }

        private static int Number(string screen, string text)
        {
            // Finds a line such as "  4. [search:" and returns 4; the text must come right after
            // the number. With no match, the group is empty and int.Parse throws.
            return int.Parse(Regex.Match(screen, @"^\s*(\d+)\. " + Regex.Escape(text), RegexOptions.Multiline).Groups[1].Value);
        }
    }
}
