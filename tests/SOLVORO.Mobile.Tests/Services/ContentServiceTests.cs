/*
 * Tests the content services against the harness back end through the members it inherits. Resolve
 * supplies a service, Documents builds paths into the device's documents folder, BackEndStore
 * reads a back-end collection and _app.Organiser changes the back end's data. Each test syncs
 * through a service and checks the returned items and the files downloaded. Some tests change the
 * back end and sync again to check withdrawals and edge cases.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using SOLVORO.Mobile.Core.DataServices.DTO;
using SOLVORO.Mobile.Core.DataServices.Interfaces;
using SOLVORO.Mobile.Data.Entity;
using Xunit;

namespace SOLVORO.Mobile.Tests.Services
{
    /// <summary>
    /// Contacts, coupons, locations, phrases, the social feed and tab items, synced from the back end
    /// into the store.
    /// </summary>
    public class ContentServiceTests : ServiceTestBase
    {
        [Fact]
        public async Task ContactListIsSyncedAndReadBack()
        {
            var contacts = Resolve<IContactService>();

            // Syncs the contact list whose reference is cl-event and returns it with its contacts.
            var list = await contacts.GetContactList("cl-event");

            Assert.False(string.IsNullOrEmpty(list.Name));
            Assert.Equal(3, list.Contacts.Count);
            Assert.All(list.Contacts, c => Assert.False(string.IsNullOrEmpty(c.ContactGroup)));
            var contact = list.Contacts.First();
            // Reading a contact and the list back by their ids gives the same names as the synced
            // list.
            Assert.Equal(contact.Name, (await contacts.GetContactById(contact.Id)).Name);
            Assert.Equal(list.Name, (await contacts.GetContactListById(list.Id)).Name);
        }

        [Fact]
        public async Task CouponsAreListedAndARedeemedCouponShowsItsRedeemDate()
        {
            var coupons = Resolve<ICouponService>();

            var listed = await coupons.GetCoupons(true);
            // References are sorted before the comparison, so the order of the listing does not
            // matter.
            Assert.Equal(new[] { "cp-anna-coffee", "cp-anna-drink" }, listed.Select(c => c.ExternalReference).OrderBy(r => r));
            Assert.All(listed, c => Assert.Null(c.RedeemDate));
            // The coupon's image is downloaded into Documents' coupon folder under its ImageUrl
            // name.
            Assert.True(File.Exists(Documents("coupon", listed.First().ImageUrl)));

            Assert.True(await coupons.RedeemCoupon("cp-anna-coffee"));

            // A freshly resolved service lists the coupon again, now with a RedeemDate.
            var redeemed = (await Resolve<ICouponService>().GetCoupons(true)).Single(c => c.ExternalReference == "cp-anna-coffee");
            Assert.NotNull(redeemed.RedeemDate);
        }

        [Fact]
        public async Task RedeemingAnUnknownOrRedeemedCouponGivesTheBackEndsError()
        {
            var coupons = Resolve<ICouponService>();

            // ThrowsAsync<Exception> needs the exact Exception type, and its message is the back
            // end's error text.
            var unknown = await Assert.ThrowsAsync<Exception>(() => coupons.RedeemCoupon("cp-nobody"));
            Assert.Equal("Coupon not found.", unknown.Message);

            await coupons.RedeemCoupon("cp-anna-drink");
            // A second redeem of the same coupon is refused.
            var twice = await Assert.ThrowsAsync<Exception>(() => coupons.RedeemCoupon("cp-anna-drink"));
            Assert.Contains("already been redeemed", twice.Message);
        }

        [Fact]
        public async Task LocationsAndALocationMapAreSyncedWithTheOverlayFiles()
        {
            var locations = Resolve<ILocationsService>();

            var all = await locations.GetLocations(true);
            Assert.Equal(new[] { "loc-hotel", "loc-square", "loc-venue" }, all.Select(l => l.ExternalReference).OrderBy(r => r));
            Assert.All(all, l => Assert.False(string.IsNullOrEmpty(l.Name)));

            var map = await locations.GetLocationMap("map-venue");
            Assert.Equal(3, map.Locations.Count);
            var layer = Assert.Single(map.Layers);
            // The map's single layer has its overlay image downloaded as a file that is not empty.
            Assert.True(new FileInfo(Documents("locationmaplayer", layer.LocalOverlayImagePath)).Length > 0);

            var venue = await locations.GetLocationByExternalReference("loc-venue");
            // Looking up by reference and by id gives the same location.
            Assert.Equal(venue.Name, (await locations.GetLocationById(venue.Id)).Name);
        }

        [Fact]
        public async Task PhrasesAreSyncedWithTheirAudioFiles()
        {
            var phrases = (await Resolve<IPhraseService>().GetPhrases()).ToList();

            Assert.Equal(new[] { "ph-bill", "ph-hello", "ph-thanks" }, phrases.Select(p => p.ExternalReference).OrderBy(r => r));
            // Each phrase's audio file is downloaded and not empty.
            Assert.All(phrases, p => Assert.True(new FileInfo(Documents("phrases", p.Audio)).Length > 0));
        }

        [Fact]
        public async Task AWithdrawnLocationOrPhraseIsDeletedOnceAndLaterSavesStillWork()
        {
            var tabs = Resolve<ITabItemService>();
            await Resolve<ILocationsService>().GetLocations(true);
            await Resolve<IPhraseService>().GetPhrases();

            // Setting IsActive to false on the back end makes the next sync drop the location from
            // the local list.
            _app.Organiser("/store/Locations/loc-square", "{\"IsActive\":false}");
            Assert.DoesNotContain(await Resolve<ILocationsService>().GetLocations(true), l => l.ExternalReference == "loc-square");
            // A save after the deletion shows the store still accepts writes; the final count of 2
            // confirms both saves.
            await tabs.SaveAsync(new TabItem { CreatedDate = DateTime.UtcNow });

            _app.Organiser("/store/Phrases/ph-bill", "{\"IsActive\":false}");
            Assert.DoesNotContain(await Resolve<IPhraseService>().GetPhrases(), p => p.ExternalReference == "ph-bill");
            await tabs.SaveAsync(new TabItem { CreatedDate = DateTime.UtcNow });
            Assert.Equal(2, (await tabs.GetTabItemsAsync()).Count);
        }

        [Fact]
        public async Task SocialFeedSettingItemsAndAnUploadedPost()
        {
            var feed = Resolve<ISocialFeedService>();

            var setting = await feed.GetFeedSetting("sfs-summit");
            Assert.False(string.IsNullOrEmpty(setting.Description));
            // Both GetFeedItems overloads return the same two items.
            Assert.Equal(2, (await feed.GetFeedItems(true)).Count());
            Assert.Equal(2, (await feed.GetFeedItems("sfs-summit")).Count());

            var post = new SocialFeedContentDTO { Content = "Hello from the venue", SocialFeedSettingReference = "sfs-summit", ContentDate = DateTime.UtcNow, IsActive = true };
            // The upload returns true and sets post.MediaUrl to where the three bytes were stored.
            Assert.True(await feed.UploadContentAsync(post, new MemoryStream(new byte[] { 1, 2, 3 }), "venue.jpg"));

            Assert.False(string.IsNullOrEmpty(post.MediaUrl));
            // The uploaded post is stored in the back end's SocialFeedContents.
            Assert.Contains(await BackEndStore("SocialFeedContents"), c => (string)c["Content"] == "Hello from the venue");
        }

        [Fact]
        public async Task AFeedImageWhoseUrlHasNoExtensionIsStoredAndTheSyncGoesOn()
        {
            var feed = Resolve<ISocialFeedService>();
            var post = new SocialFeedContentDTO { Content = "Sunset", SocialFeedSettingReference = "sfs-summit", ContentDate = DateTime.UtcNow, IsActive = true };
            // The uploaded file name has no extension.
            Assert.True(await feed.UploadContentAsync(post, new MemoryStream(new byte[] { 1, 2, 3 }), "sunset"));
            // Points sfc-1's ImageUrl at the uploaded media, so its image URL has no extension.
            _app.Organiser("/store/SocialFeedContents/sfc-1", "{\"ImageUrl\":\"" + post.MediaUrl + "\"}");

            var items = (await feed.GetFeedItems(true)).ToList();

            // The sync still reaches sfc-2 after handling sfc-1.
            Assert.Contains(items, i => i.ExternalReference == "sfc-2");
            // sfc-1's image is stored locally as the same three bytes that were uploaded.
            Assert.Equal(3, new FileInfo(Documents(items.Single(i => i.ExternalReference == "sfc-1").ImageUrl)).Length);
        }

        [Fact]
        public async Task TabItemsAreSavedListedAndDeleted()
        {
            var tabs = Resolve<ITabItemService>();

            await tabs.SaveAsync(new TabItem { IsVisible = true, CreatedDate = DateTime.UtcNow });
            await tabs.SaveAsync(new TabItem { IsVisible = false, CreatedDate = DateTime.UtcNow });
            // Both the visible and the hidden item are listed.
            Assert.Equal(2, (await tabs.GetTabItemsAsync()).Count);

            Assert.True(await tabs.DeleteAllTabItemsAsync());
            // A freshly resolved service finds no tab items after the delete.
            Assert.Empty(await Resolve<ITabItemService>().GetTabItemsAsync());
        }
    }
}
