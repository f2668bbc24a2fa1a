/*
 * Registers a sample guest through the app, then runs the guest sync by calling
 * IGuestService.GetGuestById with true, and checks what it stores and flags. Between syncs,
 * Organiser posts change the back end's data. Restart relaunches the device on the same home
 * folder and back end, so a later sync works from what an earlier one stored. Results are read
 * from the returned guest, from Settings and from CoreApp.Database, using AsNoTracking so the
 * stored rows are seen rather than instances the context already holds.
 */
using System.Linq;
using System.Net.Http;
using System.Text;
using Microsoft.EntityFrameworkCore;
using SOLVORO.Mobile.Core.DataServices.Interfaces;
using SOLVORO.Mobile.Core.Helpers;
using SOLVORO.Mobile.Core.ViewModels.Base;
using SOLVORO.Mobile.Tests.Harness;
using Xunit;
using CoreApp = SOLVORO.Mobile.Core.App;

namespace SOLVORO.Mobile.Tests.Guest
{
    /// <summary>
    /// The guest sync's rules (GuestService.GetGuestByExternalReferenceFromLocalAsync) on the
    /// sample event, after registering through the app.
    /// </summary>
    public class GuestSyncTests
    {
        private static AppHarness Register(string code)
        {
            // Every call starts its own back end and device, and each test disposes of them
            // through using.
            var app = AppHarness.Launch();
            app.Device.Type(3, code);
            return app;
        }

        private static SOLVORO.Mobile.Data.Entity.Guest Sync(string guestReference)
        {
            // Blocking on Result makes each sync finish before the assertions run. The tests sync
            // with true; the last test passes false to read the stored guest.
            return ViewModelLocator.Resolve<IGuestService>().GetGuestById(guestReference, true).Result;
        }

        [Fact]
        public void TodaysEventDateOffersSelfCheckinAndEveryPartIsStored()
        {
            using var app = Register("ANNA01");

            var guest = Sync(Settings.GuestReference.ToString());

            // With the sample event's dates, the sync enables check-in; the next test empties the
            // dates and it is off.
            Assert.True(Settings.IsGuestCheckinEnabled);
            Assert.NotEmpty(guest.Activities);
            Assert.NotEmpty(guest.TravelArrangements);
            Assert.NotEmpty(guest.GuestDocuments);
            // Every stored document has a local thumbnail path once the sync has finished.
            Assert.All(guest.GuestDocuments, d => Assert.NotNull(d.LocalThumbnailPath));
        }

        [Fact]
        public void ADayOutsideTheEventDatesOffersNoCheckinAndStoresTheRenamedEvent()
        {
            using var app = Register("ANNA01");
            // The brand is renamed before the sync, and the stored event name joins brand and
            // event with " - ", giving "Southwind Events - Lisbon Partner Summit".
            app.Organiser("/store/Brand/b0000000-0000-0000-0000-000000000001", "{\"Name\":\"Southwind Events\"}");
            app.Organiser("/store/Event/e0000000-0000-0000-0000-000000000001", "{\"EventDates\":[]}");

            Sync(Settings.GuestReference.ToString());

            Assert.False(Settings.IsGuestCheckinEnabled);
            Assert.Equal("Southwind Events - Lisbon Partner Summit", CoreApp.Database.EventUsers.AsNoTracking().Single().EventName);
        }

        [Fact]
        public void ResyncKeepsOneRowPerTicket()
        {
            using var app = Register("BEN02");
            var reference = Settings.GuestReference.ToString();
            // Started again, the app holds only what its store loads: the tickets come with the
            // guest only as the repository includes them.
            app.Restart();

            // A changed guest on the server makes the next sync merge.
            new HttpClient().PostAsync(app.ApiUrl + "/guest/update", new StringContent($"{{\"ExternalReference\":\"{reference}\",\"FirstName\":\"Benjamin\"}}", Encoding.UTF8, "application/json")).Wait();
            // After the restart, the guest is loaded from the store, and the changed first name
            // forces a merge rather than a fresh insert.
            var guest = Sync(reference);

            Assert.Equal("Benjamin", guest.FirstName);
            // One row rather than two shows the merge kept the stored ticket instead of adding it
            // again.
            Assert.Equal(1, CoreApp.Database.Tickets.AsNoTracking().Count(a => a.GuestId == guest.Id));
        }

        [Fact]
        public void ResyncRemovesADocumentTheBackEndNoLongerHas()
        {
            using var app = Register("ANNA01");
            var reference = Settings.GuestReference.ToString();
            Assert.NotEmpty(Sync(reference).GuestDocuments);

            // Posting an empty Documents list makes the guest on the back end have no documents.
            app.Organiser($"/store/Guests/{reference}", "{\"Documents\":[]}");
            var guest = Sync(reference);

            Assert.Empty(guest.GuestDocuments);
            // The table is checked as well as the returned guest, so the row is deleted and not
            // only missing from the loaded collection.
            Assert.Equal(0, CoreApp.Database.Set<SOLVORO.Mobile.Data.Entity.GuestDocument>().AsNoTracking().Count(a => a.GuestId == guest.Id));
        }

        [Fact]
        public void InactiveGuestIsFlaggedAndTheStoredGuestKept()
        {
            using var app = Register("ANNA01");
            var reference = Settings.GuestReference.ToString();
            // Reset first, so a true seen after the restart can only come from the sync.
            CoreApp.IsCurrentGuestInactive = false;

            app.Organiser($"/store/Guests/{reference}", "{\"IsActive\":false}");
            // The home page syncs the guest when the app starts.
            app.Restart();

            Assert.True(CoreApp.IsCurrentGuestInactive);
            // For an inactive guest the sync returns null, yet the false call below still finds
            // the stored guest and its activities.
            Assert.Null(Sync(reference));
            Assert.NotEmpty(ViewModelLocator.Resolve<IGuestService>().GetGuestById(reference, false).Result.Activities);
            // No crash was recorded, so the inactive guest at start-up did not end in an unhandled
            // error.
            Assert.Empty(app.Device.Crashes);
        }
    }
}
