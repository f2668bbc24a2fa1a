/*
 * Drives the share and profile screens as a user would, through the harness's text rendering of
 * the device. Show returns the screen as numbered lines, and Tap or Type take those numbers or a
 * button label. Each test registers the code ANNA01, picks a home-menu tab by matching its icon in
 * the rendered menu, and then checks the current page, its view model or the back end's
 * Invitations collection. Every test ends by requiring that no crash was recorded.
 */
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using SOLVORO.Mobile.Core.Effects;
using SOLVORO.Mobile.Core.Pages;
using SOLVORO.Mobile.Core.Pages.GuestShare;
using SOLVORO.Mobile.Core.ViewModels;
using SOLVORO.Mobile.Tests.Harness;
using Xamarin.Forms;
using Xunit;

namespace SOLVORO.Mobile.Tests.Share
{
    /// <summary>
    /// Sharing through the app as launched: the sample guest Anna (ANNA01), registered, shares the
    /// event with a friend from the home menu and opens her profile from it.
    /// </summary>
    public class ShareTests
    {
        /// <summary>
        /// Both icon strings are matched literally against the tab lines of the rendered menu by
        /// OpenTab.
        /// </summary>
        private const string ShareIcon = "\uf1e0";
        private const string ProfileIcon = "\uf007";

        [Fact]
        public async Task SharingWithAFriendSendsTheInvitationToTheBackEnd()
        {
            // using var disposes the harness when the test ends, even if an assertion fails first.
            using var app = LaunchRegistered();
            var screen = OpenTab(app, ShareIcon);
            Assert.IsType<GuestSharePage>(app.Device.CurrentPage);
            Assert.Contains("SHARE WITH A FRIEND", screen);

            // Number finds the line that shows each field's placeholder in brackets, and Type
            // writes into that field.
            app.Device.Type(Number(screen, "[Your friend's e-mail]"), "carla@example.com");
            app.Device.Type(Number(screen, "[Your friend's first name]"), "Carla");
            app.Device.Type(Number(screen, "[Your friend's last name]"), "Costa");
            app.Device.Tap("Send");

            Assert.Contains("Your invitation has been sent.", app.Device.Show());
            app.Device.Tap("OK");
            Assert.IsType<HomePage>(app.Device.CurrentPage);
            // Single also proves that one Send posted exactly one invitation.
            var invitation = (JObject)(await BackEndStore(app, "Invitations")).Single();
            Assert.Equal(("Carla", "Costa", "carla@example.com"), ((string)invitation["FirstName"], (string)invitation["LastName"], (string)invitation["Email"]));
            // These are the registered guest's and the event's references, the same values
            // ServiceTestBase uses.
            Assert.Equal("a0000000-0000-0000-0000-000000000001", (string)invitation["GuestExternalReference"]);
            Assert.Equal("e0000000-0000-0000-0000-000000000001", (string)invitation["EventExternalReference"]);
            Assert.Empty(app.Device.Crashes);
        }

        [Fact]
        public async Task AnEmptyRequiredFieldIsMarkedInvalidAndNothingIsSent()
        {
            using var app = LaunchRegistered();
            var screen = OpenTab(app, ShareIcon);
            // The view model is captured before Send so that each field's validity can be read
            // after the alert.
            var viewModel = (GuestShareViewModel)app.Device.CurrentPage.BindingContext;

            app.Device.Type(Number(screen, "[Your friend's first name]"), "Carla");
            app.Device.Tap("Send");

            // The failed validation lists all its messages in one alert; the first name, which was
            // filled in, has none.
            var alert = app.Device.Show();
            Assert.Contains("Email is required.", alert);
            Assert.Contains("Last name is required.", alert);
            Assert.DoesNotContain("First name is required.", alert);
            app.Device.Tap("Try again");
            Assert.IsType<GuestSharePage>(app.Device.CurrentPage);
            Assert.False(viewModel.Email.IsValid);
            Assert.False(viewModel.LastName.IsValid);
            Assert.True(viewModel.FirstName.IsValid);
            // The invalid field's underline takes the app's ErrorColor resource, read through
            // LineColorEffect on the Entry found by its placeholder.
            Assert.Equal(app.Application.Resources["ErrorColor"], LineColorOf(app, "Your friend's last name"));
            Assert.Empty(await BackEndStore(app, "Invitations"));

            // Going back into the e-mail field clears its mark.
            app.Device.Tap(Number(app.Device.Show(), "[Your friend's e-mail]").ToString());
            // Tapping the field, with no text typed, is enough to set Email back to valid.
            Assert.True(viewModel.Email.IsValid);
            Assert.Empty(app.Device.Crashes);
        }

        [Fact]
        public async Task OfflineSharingShowsTheAlertAndGoesHome()
        {
            using var app = AppHarness.Launch();
            app.Device.Type(Number(app.Device.Show(), "[Enter code]"), "ANNA01");
            // The registration is made while the back end is up, then the back end is stopped
            // before the restart, so the restarted app keeps the guest but cannot reach the
            // server.
            await app.BackEnd.StopAsync();
            app.Restart();

            OpenTab(app, ShareIcon);

            Assert.Contains("You need an internet connection to share the event.", app.Device.Show());
            app.Device.Tap("OK");
            Assert.IsType<HomePage>(app.Device.CurrentPage);
            Assert.Empty(app.Device.Crashes);
        }

        [Fact]
        public void TheProfilePageShowsTheRegisteredGuestsNameAndEmail()
        {
            using var app = LaunchRegistered();

            var screen = OpenTab(app, ProfileIcon);

            Assert.IsType<ProfilePage>(app.Device.CurrentPage);
            // Each label and each value is its own numbered line, so the pattern allows any number
            // before each of them.
            Assert.Matches(@"First name\n\d+\. Anna\n\d+\. Last name\n\d+\. Silva\n\d+\. Email\n\d+\. anna\.silva@example\.com", screen);
            Assert.Empty(app.Device.Crashes);
        }

        /// <summary>
        /// Registers ANNA01 on a fresh device, then starts the app again: it opens on the home page.
        /// </summary>
        private static AppHarness LaunchRegistered()
        {
            var app = AppHarness.Launch();
            app.Device.Type(Number(app.Device.Show(), "[Enter code]"), "ANNA01");
            app.Restart();
            // The helper fails here if registration did not take, so no test runs against the
            // sign-up page.
            Assert.IsType<HomePage>(app.Device.CurrentPage);
            return app;
        }

        /// <summary>
        /// Taps the home menu's tab with that icon and returns the screen it leads to.
        /// </summary>
        private static string OpenTab(AppHarness app, string icon)
        {
            // The tab line must be only its number, a dot and the tap marker with the icon;
            // Multiline makes ^ and $ match at each line. With no match, Groups[1].Value is empty
            // and Tap receives an empty string.
            var tab = Regex.Match(app.Device.Show(), @"^(\d+)\. \(tap: " + icon + @"\)$", RegexOptions.Multiline).Groups[1].Value;
            app.Device.Tap(tab);
            return app.Device.Show();
        }

        private static Color LineColorOf(AppHarness app, string placeholder)
        {
            return LineColorEffect.GetLineColor(EntryWithPlaceholder(app.Device.CurrentPage, placeholder));
        }

        private static Entry EntryWithPlaceholder(Element element, string placeholder)
        {
            // A depth-first search: it returns the element itself if it is an Entry with that
            // placeholder, or else the first match among its logical children, or null when there
            // is none.
            return element is Entry entry && entry.Placeholder == placeholder ? entry
                : ((IElementController)element).LogicalChildren.Select(a => EntryWithPlaceholder(a, placeholder)).FirstOrDefault(a => a != null);
        }

        private static int Number(string screen, string text)
        {
            // Matches the first line that starts with a number, a dot and the escaped text, so "7.
            // [Your friend's e-mail]" gives 7; with no match, int.Parse throws on the empty group.
            return int.Parse(Regex.Match(screen, @"^(\d+)\. " + Regex.Escape(text), RegexOptions.Multiline).Groups[1].Value);
        }

        private static async Task<JArray> BackEndStore(AppHarness app, string collection)
        {
            using var client = new HttpClient();
            // Reads a collection from this harness's own ApiUrl; a body that is not a JSON array
            // makes JArray.Parse throw.
            return JArray.Parse(await client.GetStringAsync(app.ApiUrl + "/store/" + collection));
        }
    }
}
