/*
 * Drives the home page through the device's text screen. Show returns it as lines, with tappable
 * items numbered "N. " and tab headers printed as "(tap: icon)". Most tests register ANNA01 and
 * restart, so the app opens on HomePage from stored data. The helpers pick tabs by their icon
 * character, find an item's number from its label, and cut out the text between two labels, so
 * assertions can check order and what sits under each heading. The offline test stops the back end
 * before restarting, so the page has only the stored events and shows no feed or forecast.
 */
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using SOLVORO.Mobile.Core.Pages;
using SOLVORO.Mobile.Core.ViewModels;
using SOLVORO.Mobile.Tests.Harness;
using Xunit;

namespace SOLVORO.Mobile.Tests.Home
{
    /// <summary>
    /// The home page of a registered sample guest (ANNA01): the app started again after
    /// registering opens on it.
    /// </summary>
    public class HomeTests
    {
        /// <summary>
        /// The tab icons, as the single characters the screen prints after "tap: "; the constant
        /// names give each tab's role.
        /// </summary>
        private const string HomeIcon = "\uf015";
        private const string ItineraryIcon = "\uf133";
        private const string MapIcon = "\uf3c5";
        private const string ProfileIcon = "\uf007";
        private const string DocumentsIcon = "\uf07c";
        private const string ShareIcon = "\uf1e0";
        private const string TicketsIcon = "\uf145";

        [Fact]
        public void RegisteredGuestStartsOnHomePageWithTabsEventsFeedAndForecast()
        {
            using var app = LaunchRegistered();

            var page = Assert.IsType<HomePage>(app.Device.CurrentPage);
            Assert.IsType<HomePageViewModel>(page.BindingContext);
            var screen = app.Device.Show();
            Assert.Contains("=== Lisbon Partner Summit [HomePage] ===", screen);
            // The event's tab items, in order.
            Assert.Equal(new[] { HomeIcon, ItineraryIcon, MapIcon, ProfileIcon, DocumentsIcon, ShareIcon, TicketsIcon }, Tabs(screen).Select(a => a.Icon));
            // The upcoming events, soonest first, with the badge on the one awaiting a reply.
            Assert.True(screen.IndexOf("WELCOME DINNER") < screen.IndexOf("OPENING KEYNOTE"));
            Assert.Contains("HOTEL TEJO", screen);
            // Between limits the check to one card, so the badge is tied to WELCOME DINNER and not
            // to anything else on the screen.
            Assert.Contains("Awaiting RSVP", Between(screen, "WELCOME DINNER", "OPENING KEYNOTE"));
            Assert.DoesNotContain("Awaiting RSVP", Between(screen, "OPENING KEYNOTE", "News"));
            // The FAREWELL LUNCH card is the last one before the news heading, so its status is
            // cut off at "News".
            Assert.Contains("Accepted", Between(screen, "FAREWELL LUNCH", "News"));
            // The news feed, newest first, and the forecast for the event's city.
            Assert.True(screen.IndexOf("Sunset over the Tagus") < screen.IndexOf("The stage is ready!"));
            // Finding "Lisbon" between "Weather" and "Rate the event" places the city inside the
            // forecast section rather than in the page title.
            Assert.Contains("Lisbon", Between(screen, "Weather", "Rate the event"));
            Assert.Contains("24°", screen);
            Assert.Contains("19°", screen);
            Assert.Empty(app.Device.Crashes);
        }

        [Fact]
        public void TappingAMenuTabOpensItsPageAndALinkWithoutOneDoesNothing()
        {
            using var app = LaunchRegistered();

            // The app has no competitions page: nothing happens.
            app.Device.Tap("Competitions");
            // The tap found no page to open, so the app stays on HomePage.
            Assert.IsType<HomePage>(app.Device.CurrentPage);

            // The tab is found by its icon and tapped by its number, so the test does not depend
            // on where the tab sits in the header row.
            app.Device.Tap(Tabs(app.Device.Show()).Single(a => a.Icon == ItineraryIcon).Number);
            Assert.IsType<ItineraryPage>(app.Device.CurrentPage);

            // Back leaves the itinerary before the home tab is tapped.
            app.Device.Back();
            app.Device.Tap(Tabs(app.Device.Show()).Single(a => a.Icon == HomeIcon).Number);
            Assert.IsType<HomePage>(app.Device.CurrentPage);
            Assert.Contains("WELCOME DINNER", app.Device.Show());
            Assert.Empty(app.Device.Crashes);
        }

        [Fact]
        public void TappingAnEventCardOpensItsDetails()
        {
            using var app = LaunchRegistered();

            app.Device.Tap("OPENING KEYNOTE");

            // Only the title prefix is matched; the page type in the brackets is left open.
            Assert.Contains("=== Opening keynote [", app.Device.Show());
            Assert.IsNotType<HomePage>(app.Device.CurrentPage);
        }

        [Fact]
        public async Task OfflineTheStoredEventsShowAndTheFeedAndForecastAreEmpty()
        {
            using var app = AppHarness.Launch();
            app.Device.Type(Number(app.Device.Show(), "[Enter code]"), "ANNA01");
            // Stopping the back end before the restart leaves the app with only what registration
            // stored on the device.
            await app.BackEnd.StopAsync();
            app.Restart();

            Assert.IsType<HomePage>(app.Device.CurrentPage);
            var screen = app.Device.Show();
            Assert.Contains("WELCOME DINNER", screen);
            Assert.Contains("Awaiting RSVP", screen);
            // The feed has no entries, and Between strips empty numbered lines, so only whitespace
            // remains between the two headings.
            Assert.Equal("", Between(screen, "News", "Weather").Trim());
            // No degree sign means no temperature was shown; the "+--" text must be absent as
            // well.
            Assert.DoesNotContain("°", screen);
            Assert.DoesNotContain("+--", screen);
            Assert.Empty(app.Device.Crashes);
        }

        /// <summary>
        /// Registers ANNA01 on a fresh device, then starts the app again.
        /// </summary>
        private static AppHarness LaunchRegistered()
        {
            var app = AppHarness.Launch();
            app.Device.Type(Number(app.Device.Show(), "[Enter code]"), "ANNA01");
            // Started again after registering, the app opens on the home page instead of the
            // code-entry screen.
            app.Restart();
            return app;
        }

        /// <summary>
        /// The tab headers shown, by their icon.
        /// </summary>
        private static (string Number, string Icon)[] Tabs(string screen)
        {
            return Regex.Matches(screen, @"^(\d+)\. \(tap: ([\uf000-\uf8ff])\)$", RegexOptions.Multiline)
                .Select(m => (m.Groups[1].Value, m.Groups[2].Value)).ToArray();
        }

        private static int Number(string screen, string text)
        {
            // Takes the number of the first line starting with "N. " followed by the label;
            // Regex.Escape keeps the brackets in "[Enter code]" literal. If no line matches, the
            // group is empty and int.Parse throws.
            return int.Parse(Regex.Match(screen, @"^(\d+)\. " + Regex.Escape(text), RegexOptions.Multiline).Groups[1].Value);
        }

        /// <summary>
        /// The lines of the screen after the first one holding start, up to the next one holding end.
        /// </summary>
        private static string Between(string screen, string start, string end)
        {
            var from = screen.IndexOf(start);
            // The end label is searched only after the start label. If it is missing, to is -1,
            // the length passed to Substring is negative, and the call throws.
            var to = screen.IndexOf(end, from + start.Length);
            // Drops lines holding only "N. " together with the line break before them. For
            // example, "\n7. \n" between "News" and "Weather" becomes "\n", which trims to "".
            return Regex.Replace(screen.Substring(from + start.Length, to - from - start.Length), @"\n?\d+\. (?=\n|$)", "");
        }
    }
}
