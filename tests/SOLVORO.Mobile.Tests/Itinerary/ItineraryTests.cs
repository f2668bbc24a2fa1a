/*
 * Tests the itinerary of a registered guest. LaunchRegisteredAndOpenItinerary registers with a
 * code and opens the itinerary through the navigation service. Tests read and tap the rows, open
 * the detail views and fill the AddActivityPage form. Dates are built from DateTime.Today, and Get
 * reads the back end's store to check what was saved.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using SOLVORO.Mobile.Core.Controls.Itinerary.ModalView;
using SOLVORO.Mobile.Core.Pages;
using SOLVORO.Mobile.Core.Pages.Itinerary;
using SOLVORO.Mobile.Core.Services;
using SOLVORO.Mobile.Core.ViewModels.Base;
using SOLVORO.Mobile.Core.ViewModels.Itinerary;
using SOLVORO.Mobile.Tests.Harness;
using Xunit;

namespace SOLVORO.Mobile.Tests.Itinerary
{
    /// <summary>
    /// The itinerary of a registered sample guest (ANNA01): the day-by-day list, an item's
    /// details, and adding a personal activity.
    /// </summary>
    public class ItineraryTests
    {
        [Fact]
        public void ItineraryListsTheGuestsActivitiesUnderTheirDaysWithBadges()
        {
            using var app = LaunchRegisteredAndOpenItinerary();

            var screen = app.Device.Show();
            // Day headers use the "dddd d MMMM" format in the current culture.
            Assert.Contains($"{DateTime.Today:dddd d MMMM}", screen);
            Assert.Contains($"{DateTime.Today.AddDays(1):dddd d MMMM}", screen);
            // The welcome dinner (accept/reject RSVP, no answer yet) awaits an answer; the keynote asks none.
            Assert.Contains("Awaiting RSVP", Row(screen, "WELCOME DINNER"));
            Assert.DoesNotContain("Awaiting RSVP", Row(screen, "OPENING KEYNOTE"));
            Assert.Contains("HOTEL TEJO", screen);
            // The dinner row comes before the keynote row in the list.
            Assert.True(screen.IndexOf("WELCOME DINNER") < screen.IndexOf("OPENING KEYNOTE"));
            Assert.Empty(app.Device.Crashes);
        }

        [Fact]
        public void TappingAnActivityShowsItsDetails()
        {
            using var app = LaunchRegisteredAndOpenItinerary();

            app.Device.Tap("OPENING KEYNOTE");

            // A schedule event opens the event view, while a stay opens the itinerary item view in
            // the next test.
            Assert.IsType<ScheduleEventModalView>(app.Device.CurrentPage);
            var screen = app.Device.Show();
            Assert.Contains("Centro de Congressos", screen);
            Assert.Contains("Hugo Marques", screen);

            app.Device.Tap("Close");
            Assert.IsType<ItineraryPage>(app.Device.CurrentPage);
        }

        [Fact]
        public void TappingAStayShowsTheAccommodationWithDirections()
        {
            // The stay checked here belongs to the BEN02 guest.
            using var app = LaunchRegisteredAndOpenItinerary("BEN02");

            app.Device.Tap("RUA AUGUSTA");

            Assert.IsType<ItineraryItemModalView>(app.Device.CurrentPage);
            var screen = app.Device.Show();
            Assert.Contains("HT-4420", screen);
            Assert.Contains("Single", screen);
            Assert.Contains("Rua Augusta 1, Lisbon", screen);

            app.Device.Tap("Get directions");
            // Directions are not shown on the screen; the device writes an "open map" line to
            // Output.
            Assert.Contains("> open map: google.navigation:", app.Output.ToString());
        }

        [Fact]
        public void TappingAnEntryOfAPastDayIsRefused()
        {
            using var app = LaunchRegisteredAndOpenItinerary();

            // This entry sits on a day that has passed.
            app.Device.Tap("TAP AIR PORTUGAL");

            Assert.Contains("This day has already passed.", app.Device.Show());
            Assert.IsType<ItineraryPage>(app.Device.CurrentPage);
        }

        [Fact]
        public void APersonalActivityIsListedUnderItsDayAndSurvivesARestart()
        {
            using var app = LaunchRegisteredAndOpenItinerary();
            // Two days ahead, so the new activity falls on a day that has not passed.
            var day = DateTime.Today.AddDays(2);

            app.Device.Tap("Add activity");
            Assert.IsType<AddActivityPage>(app.Device.CurrentPage);
            var form = app.Device.Show();
            // Element numbers are read once from the form and reused, which relies on typing not
            // renumbering the form.
            app.Device.Type(Number(form, "[Name]"), "Fado night");
            app.Device.Type(Number(form, "[Location]"), "Alfama");
            SetTimes(app, day, new TimeSpan(21, 0, 0), day, new TimeSpan(23, 0, 0));
            app.Device.Tap("Save");

            Assert.IsType<ItineraryPage>(app.Device.CurrentPage);
            var screen = app.Device.Show();
            // The activity only has to appear after its day's header; the check does not bound it
            // by the next header.
            var dayHeader = screen.IndexOf($"{day:dddd d MMMM}");
            Assert.True(dayHeader >= 0);
            Assert.True(screen.IndexOf("FADO NIGHT") > dayHeader);
            // The saved activity also reached the back end's store.
            Assert.Contains("Fado night", Get(app, "/store/Guests"));

            // Off and on again, with the back end out of reach: the store still has it.
            app.BackEnd.StopAsync().Wait();
            // The back end is stopped before the restart, so the list that follows comes from the
            // device's own store.
            app.Restart();
            OpenItinerary(app);
            Assert.Contains("FADO NIGHT", app.Device.Show());
        }

        [Fact]
        public void AnActivityWithoutANameOrEndingBeforeItStartsIsRefused()
        {
            using var app = LaunchRegisteredAndOpenItinerary();
            app.Device.Tap("Add activity");
            var form = app.Device.Show();

            // The name is checked before the times, so the empty form gives the name message
            // first.
            app.Device.Tap("Save");
            Assert.Contains("Please enter a name for the activity.", app.Device.Show());
            app.Device.Tap("OK");

            app.Device.Type(Number(form, "[Name]"), "Fado night");
            // Same day, with the end at 20:00 and the start at 21:00, so the end is before the
            // start.
            SetTimes(app, DateTime.Today.AddDays(2), new TimeSpan(21, 0, 0), DateTime.Today.AddDays(2), new TimeSpan(20, 0, 0));
            app.Device.Tap("Save");
            Assert.Contains("The end must not be before the start.", app.Device.Show());
            app.Device.Tap("OK");

            Assert.IsType<AddActivityPage>(app.Device.CurrentPage);
            // Neither refused save sent the activity to the back end.
            Assert.DoesNotContain("Fado night", Get(app, "/store/Guests"));
        }

        /// <summary>
        /// Registers the sample guest on a fresh device and opens the itinerary.
        /// </summary>
        static AppHarness LaunchRegisteredAndOpenItinerary(string uniqueCode = "ANNA01")
        {
            // Not disposed here; the caller's using block owns the harness.
            var app = AppHarness.Launch();
            var screen = app.Device.Show();
            // The keyboard's Done key registers.
            app.Device.Type(Number(screen, "[Enter code]"), uniqueCode);
            // The itinerary is opened through the navigation service rather than a menu.
            OpenItinerary(app);
            Assert.IsType<ItineraryPage>(app.Device.CurrentPage);
            return app;
        }

        static void OpenItinerary(AppHarness app)
        {
            // Resolves the app's navigation service from the locator and navigates to the page
            // bound to ItineraryViewModel.
            app.Device.Step(() => ViewModelLocator.Resolve<INavigationService>().NavigateToAsync<ItineraryViewModel>());
        }

        /// <summary>
        /// Types the start and end into the form's date and time pickers.
        /// </summary>
        static void SetTimes(AppHarness app, DateTime startDay, TimeSpan start, DateTime endDay, TimeSpan end)
        {
            // Each line containing "▾" is a picker. In screen order they are the start date, start
            // time, end date and end time, and their element numbers are parsed from the line
            // starts.
            var pickers = app.Device.Show().Split('\n').Where(l => l.Contains("▾")).Select(l => int.Parse(Regex.Match(l, @"^\s*(\d+)\.").Groups[1].Value)).ToList();
            app.Device.Type(pickers[0], $"{startDay:yyyy-MM-dd}");
            // TimeSpan's "hh\:mm" gives 21 hours as "21:00".
            app.Device.Type(pickers[1], $"{start:hh\\:mm}");
            app.Device.Type(pickers[2], $"{endDay:yyyy-MM-dd}");
            app.Device.Type(pickers[3], $"{end:hh\\:mm}");
        }

        static string Row(string screen, string text)
        {
            return screen.Split('\n').First(l => l.Contains(text));
        }

        static int Number(string screen, string text)
        {
            // Unlike the check-in tests' Number, the text may appear anywhere on the line, and the
            // first line containing it wins.
            var line = screen.Split('\n').First(l => l.Contains(text));
            return int.Parse(Regex.Match(line, @"^\s*(\d+)\.").Groups[1].Value);
        }

        static string Get(AppHarness app, string path)
        {
            using var client = new System.Net.Http.HttpClient();
            return client.GetStringAsync(app.ApiUrl + path).Result;
        }
    }
}
