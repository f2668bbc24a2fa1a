/*
 * Keeps a device-side store of the current guest's coupons in step with the guests server, and
 * sends coupon redemptions to it. GetCoupons posts a filtered search and merges the answer into
 * the repository. It updates or inserts each active server coupon, downloads each coupon image
 * into a local "coupon" folder, and deletes local rows the server no longer lists as active. It
 * always answers from the repository, so offline calls still get the last synced data.
 * RedeemCoupon needs a connection and reports server-side failure by throwing.
 */
using SOLVORO.Mobile.Core.DataServices.Base;
using SOLVORO.Mobile.Core.DataServices.DTO;
using SOLVORO.Mobile.Core.DataServices.Interfaces;
using SOLVORO.Mobile.Core.Helpers;
using SOLVORO.Mobile.Data.Entity;
using SOLVORO.Mobile.Data.Repository;
using SOLVORO.Mobile.Data.Services;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using DateTime = System.DateTime;

namespace SOLVORO.Mobile.Core.DataServices
{
    /// <summary>
    /// Uses the request provider inherited from BaseDataService for HTTP and a CouponsRepository
    /// over the app database for local storage.
    /// </summary>
    public class CouponsService : BaseDataService, ICouponService
    {
        #region Fields

        /// <summary>
        /// Local store of GuestCoupon rows, tied to the event user id read when the service was
        /// built.
        /// </summary>
        private readonly CouponsRepository _repository;

        #endregion

        #region Constructors

        public CouponsService(IRequestProvider requestProvider) : base(requestProvider)
        {
            // Settings.LocalEventUserId is read once here, so the repository works with the value
            // current at construction.
            _repository = new CouponsRepository(App.Database, Settings.LocalEventUserId);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Contacts the server only when the app is online and the caller asks for a refresh;
        /// otherwise it returns what is already stored.
        /// </summary>
        public async Task<IList<GuestCoupon>> GetCoupons(bool isForceRefresh)
        {
            if(App.IsOnline && isForceRefresh)
            {
                try
                {
                    var uri = new UriBuilder(GlobalSettings.GuestsEndpoint);

                    uri.Path = "guestcoupon/getall";

                    // Asks for one page of up to 1000 coupons in a single request; the merge below
                    // only sees that first page.
                    var request = new RequestDTO() { PageNumber = 0, PageSize = 1000 };

                    // The filter travels as lambda source text for the server to evaluate, with
                    // the guest reference from settings embedded between quotes, so only this
                    // guest's coupons come back.
                    request.FilterDescriptors.Add(new SearchFilterDTO
                    {
                        Func = $"r => r.Guest != null && r.Guest.ExternalReference == \"{Settings.GuestReference}\"",
                        Type = typeof(IList<>)
                    });

                    var requestUri = uri.ToString();

                    var itemsFromServer = await _requestProvider.PostAsync<RequestDTO, SearchResultDTO<GuestCouponDTO>>(requestUri, request);

                    // A null or empty result skips the whole merge, including the delete pass, so
                    // an empty answer leaves local coupons untouched.
                    if(itemsFromServer?.Results != null && itemsFromServer.Results.Any())
                    {
                        // Total comes from the server and can include inactive coupons, while
                        // CurrentItem below only counts active ones.
                        TotalItems = itemsFromServer.Total;

                        // The local list is loaded once, before any save or delete, and is reused
                        // for matching and for choosing what to delete.
                        var itemsOnDevice = await _repository.GetAllAsync();

                        // Inactive server coupons are neither inserted nor updated here; the
                        // delete pass below removes their local copies.
                        foreach(var guestCouponFromServer in itemsFromServer.Results.Where(x => x.IsActive))
                        {
                            CurrentItem++;

                            // Server and device rows are matched by ExternalReference; the first
                            // local match wins if there are duplicates.
                            var guestCouponOnDevice = itemsOnDevice.FirstOrDefault(a => a.ExternalReference == guestCouponFromServer.ExternalReference);

                            if(guestCouponOnDevice != null)
                            {
                                // A local row is rewritten if it belongs to another event user or
                                // the server copy is newer. If the server date is null the lifted
                                // comparison is false, so only an owner mismatch triggers the
                                // update.
                                if(Settings.LocalEventUserId != guestCouponOnDevice.EventUserId || guestCouponFromServer.LastUpdatedDate > guestCouponOnDevice.LastUpdatedDate)
                                {
                                    // A missing server date is replaced by the current UTC time,
                                    // which makes the local copy look newer than the server on the
                                    // next sync.
                                    guestCouponOnDevice.LastUpdatedDate = guestCouponFromServer.LastUpdatedDate ?? DateTime.UtcNow;

                                    // The culture stored is the language the coupon text is being
                                    // written in, taken from settings.
                                    guestCouponOnDevice.Culture = Settings.LanguageCode;
                                    guestCouponOnDevice.ValidFrom = guestCouponFromServer.ValidFrom;
                                    guestCouponOnDevice.RedeemDate = guestCouponFromServer.RedeemDate;
                                    guestCouponOnDevice.VoidReason = guestCouponFromServer.VoidReason;
                                    guestCouponOnDevice.ExpiryDate = guestCouponFromServer.ExpiryDate;
                                    guestCouponOnDevice.RedeemLocation = guestCouponFromServer.RedeemLocation;

                                    // Picks the translation for the current language, falling back
                                    // to the first one. For example, with language "de" and
                                    // translations en and de it takes de; with only fr it takes
                                    // fr; with none it is null.
                                    var translation = guestCouponFromServer.EventCoupon?.Translations?.FirstOrDefault(a => a.Culture == Settings.LanguageCode) ?? guestCouponFromServer.EventCoupon?.Translations?.FirstOrDefault();

                                    if(translation != null)
                                    {
                                        guestCouponOnDevice.Name = translation.Name;
                                        guestCouponOnDevice.Description = translation.Description;

                                        var uriRemote = translation.ImageUrl;

                                        // An empty or missing image URL leaves the stored ImageUrl
                                        // as it was.
                                        if(!string.IsNullOrEmpty(uriRemote))
                                        {
                                            var pathService = DependencyService.Get<IPathService>();

                                            // Images go into a "coupon" folder under the platform
                                            // documents path, which is created on first use.
                                            var pathLocal = Path.Combine(pathService.GetDocumentsPath(), "coupon");

                                            if(!Directory.Exists(pathLocal))
                                            {
                                                Directory.CreateDirectory(pathLocal);
                                            }

                                            // The local file is named after the URL's file name,
                                            // so two coupons whose URLs end in the same name share
                                            // one file.
                                            var fileName = uriRemote.GetFileNameFromUrl();

                                            pathLocal = Path.Combine(pathLocal, fileName);

                                            // The download is awaited inside the loop, so coupons
                                            // are processed one at a time, and a failed download
                                            // ends the sync through the catch below.
                                            await SaveRemoteFileToLocal(uriRemote, pathLocal);

                                            // Only the file name is stored, not the full path;
                                            // readers must rebuild the path from the documents
                                            // folder and "coupon".
                                            guestCouponOnDevice.ImageUrl = fileName;
                                        }
                                    }
                                    else
                                    {
                                        guestCouponOnDevice.Name = guestCouponFromServer.EventCoupon?.Translations?.FirstOrDefault()?.Name;
                                        guestCouponOnDevice.Description = guestCouponFromServer.EventCoupon?.Translations?.FirstOrDefault()?.Description;

                                        var uriRemote = guestCouponFromServer.EventCoupon?.Translations?.FirstOrDefault()?.ImageUrl;

                                        if(!string.IsNullOrEmpty(uriRemote))
                                        {
                                            var pathService = DependencyService.Get<IPathService>();

                                            var pathLocal = Path.Combine(pathService.GetDocumentsPath(), "coupon");

                                            if(!Directory.Exists(pathLocal))
                                            {
                                                Directory.CreateDirectory(pathLocal);
                                            }

                                            var fileName = uriRemote.GetFileNameFromUrl();

                                            pathLocal = Path.Combine(pathLocal, fileName);

                                            await SaveRemoteFileToLocal(uriRemote, pathLocal);

                                            guestCouponOnDevice.ImageUrl = fileName;
                                        }
                                    }

                                    // Saves only when the update condition held; unchanged rows
                                    // are not written.
                                    await _repository.SaveAsync(guestCouponOnDevice);
                                }
                            }
                            else
                            {
                                // New rows get creation time now and copy the same server fields
                                // the update branch copies.
                                var guestCoupon = new GuestCoupon()
                                {
                                    CreatedDate = DateTime.UtcNow,
                                    ExternalReference = guestCouponFromServer.ExternalReference,
                                    LastUpdatedDate = guestCouponFromServer.LastUpdatedDate ?? DateTime.UtcNow,
                                    Culture = Settings.LanguageCode,
                                    ValidFrom = guestCouponFromServer.ValidFrom,
                                    RedeemDate = guestCouponFromServer.RedeemDate,
                                    VoidReason = guestCouponFromServer.VoidReason,
                                    ExpiryDate = guestCouponFromServer.ExpiryDate,
                                    RedeemLocation = guestCouponFromServer.RedeemLocation,
                                };

                                var translation = guestCouponFromServer.EventCoupon?.Translations?.FirstOrDefault(a => a.Culture == Settings.LanguageCode) ?? guestCouponFromServer.EventCoupon?.Translations?.FirstOrDefault();

                                if(translation != null)
                                {
                                    guestCoupon.Name = translation.Name;
                                    guestCoupon.Description = translation.Description;

                                    var uriRemote = translation.ImageUrl;

                                    if(!string.IsNullOrEmpty(uriRemote))
                                    {
                                        var pathService = DependencyService.Get<IPathService>();

                                        var pathLocal = Path.Combine(pathService.GetDocumentsPath(), "coupon");

                                        if(!Directory.Exists(pathLocal))
                                        {
                                            Directory.CreateDirectory(pathLocal);
                                        }

                                        var fileName = uriRemote.GetFileNameFromUrl();

                                        pathLocal = Path.Combine(pathLocal, fileName);

                                        await SaveRemoteFileToLocal(uriRemote, pathLocal);

                                        guestCoupon.ImageUrl = fileName;
                                    }
                                }
                                else
                                {
                                    guestCoupon.Name = guestCouponFromServer.EventCoupon?.Translations?.FirstOrDefault()?.Name;
                                    guestCoupon.Description = guestCouponFromServer.EventCoupon?.Translations?.FirstOrDefault()?.Description;

                                    guestCoupon.ImageUrl = guestCouponFromServer.EventCoupon?.Translations?.FirstOrDefault()?.ImageUrl;

                                    var uriRemote = guestCouponFromServer.EventCoupon?.Translations?.FirstOrDefault()?.ImageUrl;

                                    if(!string.IsNullOrEmpty(uriRemote))
                                    {
                                        var pathService = DependencyService.Get<IPathService>();

                                        var pathLocal = Path.Combine(pathService.GetDocumentsPath(), "coupon");

                                        if(!Directory.Exists(pathLocal))
                                        {
                                            Directory.CreateDirectory(pathLocal);
                                        }

                                        var fileName = uriRemote.GetFileNameFromUrl();

                                        pathLocal = Path.Combine(pathLocal, fileName);

                                        await SaveRemoteFileToLocal(uriRemote, pathLocal);

                                        guestCoupon.ImageUrl = fileName;
                                    }
                                }

                                // The new row is saved with its ImageUrl set to the local file
                                // name whenever an image URL existed.
                                await _repository.SaveAsync(guestCoupon);
                            }
                        }

                        var itemsToDelete = new List<GuestCoupon>();

                        foreach(var guestCouponOnDevice in itemsOnDevice)
                        {
                            // Each local row is looked up in the full server list, inactive
                            // entries included, so that inactive coupons can be told apart from
                            // missing ones.
                            var guestCouponFromServer = itemsFromServer.Results.FirstOrDefault(l => l.ExternalReference == guestCouponOnDevice.ExternalReference);

                            // A local coupon is removed when the server did not return it or
                            // returned it inactive.
                            if(guestCouponFromServer == null || !guestCouponFromServer.IsActive)
                            {
                                itemsToDelete.Add(guestCouponOnDevice);
                            }
                        }

                        // Deletes run after the scan finishes and use the rows loaded before this
                        // sync's inserts, so coupons inserted in this same call are never deleted
                        // here.
                        foreach(var guestCoupon in itemsToDelete)
                        {
                            await _repository.DeleteAsync(guestCoupon);
                        }
                    }
                }
                catch(Exception ex)
                {
                    // Any failure is recorded and swallowed. Saves and deletes that finished
                    // before it stay in place, and the method still returns local data.
                    ex.TrackError();
                }
            }

            // Reads the repository again so the result reflects this call's inserts, updates and
            // deletes.
            return await _repository.GetAllAsync();
        }

        /// <summary>
        /// Returns true only when the server reports success; every other outcome ends in an
        /// exception, so callers must catch rather than test for false.
        /// </summary>
        public async Task<bool> RedeemCoupon(string guestCouponReference)
        {
            // Redeeming is never queued locally; without a connection the method goes straight to
            // the final throw.
            if(App.IsOnline)
            {
                var uri = new UriBuilder(GlobalSettings.GuestsEndpoint);

                uri.Path = "guestcoupon/redeem";

                var requestUri = uri.ToString();

                // Only the external reference is sent; the server identifies the coupon from it.
                var dto = new GuestCouponDTO()
                {
                    ExternalReference = guestCouponReference
                };

                // The local coupon row is not updated here; a later GetCoupons refresh brings back
                // the redeem data.
                var result = await _requestProvider.PostAsync<GuestCouponDTO, ResultDTO<bool>>(requestUri, dto);

                if(result != null)
                {
                    if(result.Success)
                    {
                        return true;
                    }
                    else
                    {
                        // The server's error text becomes the exception message, so the caller can
                        // show why the redemption was refused.
                        throw new Exception(result.Error);
                    }
                }
            }

            // Reached when the app is offline, and also when the server gives back no result
            // object.
            throw new Exception("No internet connection");
        }

        #endregion
    }
}
