/*
 * Keeps a local database of an event's locations and location maps in step with a
 * device-management web API, and serves reads from that local copy. When online and forced,
 * GetLocations posts one filtered search for the current event, then inserts, updates or deletes
 * local rows matched by ExternalReference. GetLocationMap does the same for a single map together
 * with its location links and overlay layers, downloading overlay images as it goes. Most errors
 * are tracked and swallowed, after which the repository is read, so callers usually receive device
 * data that may be stale or empty. The single-location getters also fetch the hero image into the
 * documents folder on every call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using SOLVORO.Mobile.Core.DataServices.Base;
using SOLVORO.Mobile.Core.DataServices.DTO;
using SOLVORO.Mobile.Core.DataServices.Interfaces;
using SOLVORO.Mobile.Core.Helpers;
using SOLVORO.Mobile.Data.Entity;
using SOLVORO.Mobile.Data.Repository;
using SOLVORO.Mobile.Data.Services;
using Xamarin.Forms;

namespace SOLVORO.Mobile.Core.DataServices
{
    /// <summary>
    /// Data service for locations and location maps; the sync logic talks to the API through the
    /// inherited _requestProvider and stores results through the two repositories below, both
    /// scoped to the event user.
    /// </summary>
    public class LocationsService : BaseDataService, ILocationsService
    {
        /// <summary>
        /// Repository for Location rows; used for every read, save and delete on locations in this
        /// class.
        /// </summary>
        LocationRepository _repository;
        /// <summary>
        /// Repository for LocationMap rows, including their Locations and Layers collections as
        /// assigned in GetLocationMap.
        /// </summary>
        readonly LocationMapRepository _locationMapRepository;

        /// <summary>
        /// Both repositories receive Settings.LocalEventUserId as it stands at construction, so an
        /// instance keeps using that value even if the setting changes later.
        /// </summary>
        public LocationsService(IRequestProvider requestProvider) : base(requestProvider)
        {
            _repository = new LocationRepository(App.Database, Settings.LocalEventUserId);
            _locationMapRepository = new LocationMapRepository(App.Database, Settings.LocalEventUserId);
        }

        /// <summary>
        /// Syncs from the server only when both App.IsOnline and force are true; otherwise, or
        /// after any caught failure, it simply returns whatever GetAllAsync yields from the device.
        /// </summary>
        public async Task<IEnumerable<Data.Entity.Location>> GetLocations(bool force = false)
        {
            var path = DependencyService.Get<IPathService>().GetDocumentsPath();

            if (App.IsOnline && force)
            {
                try
                {
                    // The request URL is built from the configured device-management endpoint with
                    // its path replaced by the fixed route.
                    var requestBuilder = new UriBuilder(GlobalSettings.DeviceManagementEndpoint);

                    requestBuilder.Path = "location/getall";

                    var requestUri = requestBuilder.ToString();

                    // A single page of up to 1000 rows is requested, so only the first 1000
                    // matches for the event take part in this sync.
                    var req = new RequestDTO()
                    {
                        PageNumber = 0,
                        PageSize = 1000
                    };

                    // Restricts the search to locations whose EventExternalReference equals the
                    // current event's reference from Settings.
                    req.FilterDescriptors.Add(new SearchFilterDTO()
                    {
                        PropertyName = "EventExternalReference",
                        Term = Settings.EventExternalReference,
                        Operator = FilterOperatorDto.IsEqualTo,
                        Type = typeof(string)
                    });

                    var locationsFromApi = await _requestProvider.PostAsync<RequestDTO, SearchResultDTO<LocationDTO>>(requestUri, req);

                    // A null response or an empty result list skips all local changes, including
                    // the removal sweep, so the device rows stay as they were.
                    if (locationsFromApi?.Results != null && locationsFromApi.Results.Any())
                    {
                        // Loaded once and searched in memory for each API row instead of querying
                        // the repository per location.
                        var locationsOnDevice = await _repository.GetAllAsync();

                        foreach (var location in locationsFromApi.Results)
                        {
                            // ExternalReference is the key that pairs a server location with its
                            // local row; if several local rows share one, only the first is
                            // considered.
                            var existingLocation = locationsOnDevice.FirstOrDefault(a => a.ExternalReference == location.ExternalReference);

                            if (existingLocation != null)
                            {
                                // An existing row is rewritten only when it belongs to another
                                // event user, the server copy is newer, or the app language
                                // differs from the stored culture. A null server LastUpdatedDate
                                // makes the date comparison false, so only the user or culture
                                // checks can trigger an update then.
                                if (Settings.LocalEventUserId != existingLocation.EventUserId
                                    || location.LastUpdatedDate > existingLocation.LastUpdatedDate
                                    || Settings.LanguageCode != existingLocation.Culture)
                                {
                                    // Inactive locations take the else branch and are deleted
                                    // rather than updated.
                                    if (location.IsActive)
                                    {
                                        //If the location is active
                                        existingLocation.Culture = Settings.LanguageCode;
                                        // Server fields overwrite the stored ones; Culture is set
                                        // to the current language so the culture check above does
                                        // not fire again on the next sync.
                                        existingLocation.Altitude = location.Altitude;
                                        existingLocation.Latitude = location.Latitude;
                                        existingLocation.Longitude = location.Longitude;
                                        existingLocation.LocationType = location.LocationType;
                                        existingLocation.IsGeoLocation = location.IsGeoLocation;
                                        // With no server date the current UTC time is stored, so a
                                        // later server row needs a newer date to count as an
                                        // update.
                                        existingLocation.LastUpdatedDate = location.LastUpdatedDate ?? DateTime.UtcNow;
                                        existingLocation.Address1 = location.Address1;
                                        existingLocation.Address2 = location.Address2;
                                        existingLocation.City = location.City;
                                        existingLocation.Country = location.Country;
                                        existingLocation.Postcode = location.Postcode;
                                        existingLocation.What3Words = location.What3Words;
                                        existingLocation.Website = location.Website;
                                        existingLocation.Facebook = location.Facebook;
                                        existingLocation.Telephone = location.Telephone;
                                        existingLocation.Twitter = location.Twitter;
                                        existingLocation.ShowDirectionType = location.ShowDirectionType;

                                        // Prefers the translation matching the app language,
                                        // otherwise the first one; for example with language "fr"
                                        // and translations for "en" and "de", the "en" entry is
                                        // used.
                                        var translation = location.Translations?.FirstOrDefault(a => a.Culture == Settings.LanguageCode) ?? location?.Translations?.FirstOrDefault();

                                        if (translation != null)
                                        {
                                            existingLocation.Name = translation.Name;
                                            existingLocation.HeroImageUrl = translation.HeroImageURL;
                                            existingLocation.Description = translation.Description;
                                        }
                                        else
                                        {
                                            // Reached only when Translations is null or empty, so
                                            // each of these three fields is set to null.
                                            existingLocation.Name = location.Translations?.FirstOrDefault()?.Name;
                                            existingLocation.HeroImageUrl = location.Translations?.FirstOrDefault()?.HeroImageURL;
                                            existingLocation.Description = location.Translations?.FirstOrDefault()?.Description;
                                        }

                                        // Persists the updated row; the loop then moves on to the
                                        // next server location.
                                        await _repository.SaveAsync(existingLocation);
                                    }
                                    else
                                    {
                                        //If we receive a location that is not active remove it, once.
                                        await _repository.DeleteAsync(existingLocation);
                                        // Dropping the deleted row from the in-memory list keeps
                                        // the removal sweep below from deleting it a second time.
                                        locationsOnDevice.Remove(existingLocation);
                                    }
                                }
                            }
                            else
                            {
                                // An unknown location is created only when active; an inactive one
                                // the device never had is ignored.
                                if (location.IsActive)
                                {
                                    //If the location is not on the device.
                                    var newLocation = new Data.Entity.Location
                                    {
                                        CreatedDate = DateTime.UtcNow,
                                        ExternalReference = location.ExternalReference,
                                        LastUpdatedDate = location.LastUpdatedDate ?? DateTime.UtcNow,
                                        Altitude = location.Altitude,
                                        Latitude = location.Latitude,
                                        Longitude = location.Longitude,
                                        Address1 = location.Address1,
                                        Address2 = location.Address2,
                                        City = location.City,
                                        Postcode = location.Postcode,
                                        Country = location.Country,
                                        Telephone = location.Telephone,
                                        LocationType = location.LocationType,
                                        What3Words = location.What3Words,
                                        IsGeoLocation = location.IsGeoLocation,
                                        Website = location.Website,
                                        Facebook = location.Facebook,
                                        Twitter = location.Twitter,
                                        ShowDirectionType = location.ShowDirectionType

                                    };

                                    // Same language-then-first translation choice as for updates.
                                    var translation = location.Translations?.FirstOrDefault(a => a.Culture == Settings.LanguageCode) ?? location?.Translations?.FirstOrDefault();

                                    if (translation != null)
                                    {
                                        newLocation.Name = translation.Name;
                                        newLocation.HeroImageUrl = translation.HeroImageURL;
                                        newLocation.Description = translation.Description;
                                    }
                                    else
                                    {
                                        // As above, Translations is null or empty here, so Name,
                                        // HeroImageUrl and Description end up null.
                                        newLocation.Name = location.Translations?.FirstOrDefault()?.Name;
                                        newLocation.HeroImageUrl = location.Translations?.FirstOrDefault()?.HeroImageURL;
                                        newLocation.Description = location.Translations?.FirstOrDefault()?.Description;
                                    }

                                    // Saving the new row does not add it to locationsOnDevice, so
                                    // the sweep below does not see it.
                                    await _repository.SaveAsync(newLocation);
                                }
                            }
                        }

                        //Remove locations not present or no longer active.
                        var locationsToRemove = new List<Data.Entity.Location>();

                        // Sweeps the rows loaded before the loop: any device location whose
                        // reference is missing from the server results, or present but inactive,
                        // is deleted.
                        foreach (var locationOnDevice in locationsOnDevice)
                        {
                            // For example, if the device holds A, B and C and the server returns A
                            // and B with B inactive, B was already removed from the list above and
                            // only C is collected here.
                            var location = locationsFromApi.Results.FirstOrDefault(l => l.ExternalReference == locationOnDevice.ExternalReference);

                            if (location == null || !location.IsActive)
                            {
                                locationsToRemove.Add(locationOnDevice);
                            }
                        }

                        // Deletion is done in a second pass so the list being enumerated above is
                        // not changed during enumeration.
                        foreach (var locationOnDevice in locationsToRemove)
                        {
                            await _repository.DeleteAsync(locationOnDevice);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure in the request or the local writes is tracked and swallowed;
                    // rows already saved or deleted before the failure stay that way.
                    CrashHelper.TrackError(ex);
                }
            }

            // Re-reads from the repository so the caller sees the result of the sync rather than
            // the API data.
            var locationsFromDevice = await _repository.GetAllAsync();

            return locationsFromDevice;
        }

        /// <summary>
        /// Reads only from the device with no server call, returning a materialised list.
        /// </summary>
        public async Task<IEnumerable<Data.Entity.Location>> SearchLocations()
        {
            var locationsFromDevice = await _repository.GetAllAsync();

            return locationsFromDevice.ToList();
        }

        /// <summary>
        /// Saves the given entity as is and passes back the repository's integer result.
        /// </summary>
        public async Task<int> UpdateLocation(Data.Entity.Location location)
        {
            var result = await _repository.SaveAsync(location);

            return result;
        }

        /// <summary>
        /// Returns null when no row has this id; otherwise the hero image, if any, is downloaded
        /// before the entity is returned.
        /// </summary>
        public async Task<Data.Entity.Location> GetLocationById(int locationId)
        {
            var existingLocation = await _repository.GetByIdAsync(locationId);

            if(existingLocation != null)
            {
                if(!string.IsNullOrEmpty(existingLocation.HeroImageUrl))
                {
                    var path = DependencyService.Get<IPathService>().GetDocumentsPath();

                    // The local file keeps the URL's extension but is named by ExternalReference;
                    // for example "LOC-7" with an image ending "hero.jpg" becomes "LOC-7.jpg" in
                    // the documents folder.
                    var extension = Path.GetExtension(existingLocation.HeroImageUrl);
                    var fileName = existingLocation.ExternalReference + extension;

                    var imagePath = Path.Combine(path, fileName);

                    // The download is awaited on every call, so opening a location waits for the
                    // remote image.
                    await SaveRemoteFileToLocal(existingLocation.HeroImageUrl,
                              imagePath);

                    // Only the file name is stored, relative to the documents folder, and it is
                    // set on the returned object without being saved to the repository.
                    existingLocation.LocalHeroImagePath = fileName;
                }
            }

            return existingLocation;
        }

        /// <summary>
        /// Same as GetLocationById, but looked up by the location's external reference string.
        /// </summary>
        public async Task<Data.Entity.Location> GetLocationByExternalReference(string locationId)
        {
            var existingLocation = await _repository.GetByExternalReferenceAsync(locationId);

            if (existingLocation != null)
            {
                if (!string.IsNullOrEmpty(existingLocation.HeroImageUrl))
                {
                    var path = DependencyService.Get<IPathService>().GetDocumentsPath();

                    var extension = Path.GetExtension(existingLocation.HeroImageUrl);
                    // The name depends only on ExternalReference and the extension, so repeated
                    // calls write to the same file.
                    var fileName = existingLocation.ExternalReference + extension;

                    var imagePath = Path.Combine(path, fileName);

                    await SaveRemoteFileToLocal(existingLocation.HeroImageUrl,
                              imagePath);

                    // Set on the returned object only; the stored row is not updated here.
                    existingLocation.LocalHeroImagePath = fileName;
                }
            }

            return existingLocation;
        }

        /// <summary>
        /// When online, fetches the map for this reference, reconciles it with the device copy,
        /// then returns the device copy; offline it returns the device copy directly, which may be
        /// null.
        /// </summary>
        public async Task<LocationMap> GetLocationMap(string externalReference)
        {
            var path = DependencyService.Get<IPathService>().GetDocumentsPath();

            if (App.IsOnline)
            {
                try
                {
                    var requestBuilder = new UriBuilder(GlobalSettings.DeviceManagementEndpoint);

                    // The external reference is appended to the route as given.
                    requestBuilder.Path = "locationmap/GetByExternalReference/" + externalReference;

                    var requestUri = requestBuilder.ToString();

                    var map = await _requestProvider.GetAsync<LocationMapDTO>(requestUri);

                    // A null response leaves the device copy untouched.
                    if (map != null)
                    {
                        var mapOnDevice = await _locationMapRepository.GetByExternalReferenceAsync(externalReference);

                        if (mapOnDevice != null)
                        {
                            // Same three triggers as for locations: a different event user, a
                            // newer server date (false if the server date is null), or a changed
                            // language.
                            bool performDatabaseWork = Settings.LocalEventUserId != mapOnDevice.EventUserId
                                                        || map.LastUpdatedDate > mapOnDevice.LastUpdatedDate
                                                        || Settings.LanguageCode != mapOnDevice.Culture;

                            if (performDatabaseWork)
                            {
                                // Inactive maps are deleted from the device instead of updated.
                                if (map.IsActive)
                                {
                                    // Stores the current language and event user so that, with an
                                    // unchanged server date, the next call skips database work.
                                    mapOnDevice.Culture = Settings.LanguageCode;
                                    mapOnDevice.LastUpdatedDate = map.LastUpdatedDate ?? DateTime.UtcNow;
                                    mapOnDevice.CenterLatitude = map.CenterLatitude;
                                    mapOnDevice.CenterLongitude = map.CenterLongitude;
                                    mapOnDevice.ZoomRadius = map.ZoomRadius;
                                    mapOnDevice.EventUserId = Settings.LocalEventUserId;
                                    mapOnDevice.Type = map.Type;

                                    // Language match first, then the first translation; for
                                    // example language "de" with only an "en" entry yields the
                                    // "en" name and description.
                                    var translation = map.Translations?.FirstOrDefault(a => a.Culture == Settings.LanguageCode) ?? map?.Translations?.FirstOrDefault();

                                    if (translation != null)
                                    {
                                        mapOnDevice.Name = translation.Name;
                                        mapOnDevice.Description = translation.Description;
                                    }
                                    else
                                    {
                                        // Reached only when Translations is null or empty, so Name
                                        // and Description become null.
                                        mapOnDevice.Name = map.Translations?.FirstOrDefault()?.Name;
                                        mapOnDevice.Description = map.Translations?.FirstOrDefault()?.Description;
                                    }

                                    //Locations
                                    if (map.Locations != null)
                                    {
                                        // remove old ones
                                        if (mapOnDevice.Locations?.Count > 0)
                                        {
                                            // The stored links are cleared and rebuilt from the
                                            // server list; when the server sends no Locations, the
                                            // existing links are kept.
                                            mapOnDevice.Locations.Clear();
                                        }

                                        foreach (var item in map.Locations)
                                        {
                                            // Only ExternalReference is copied for each map
                                            // location.
                                            var l = new LocationMapLocation
                                            {
                                                ExternalReference = item.ExternalReference
                                            };

                                            // Links are added in server order.
                                            mapOnDevice.Locations.Add(l);
                                        }
                                    }

                                    //Layers
                                    if (map.Layers != null)
                                    {
                                        // remove old ones
                                        if (mapOnDevice.Layers?.Count > 0)
                                        {
                                            // Layers are replaced wholesale the same way; when the
                                            // server sends no Layers, the stored layers are kept.
                                            mapOnDevice.Layers.Clear();
                                        }

                                        foreach (var item in map.Layers)
                                        {
                                            // Corner bounds and overlay URI are copied from the
                                            // server layer; EventUserId starts from the map, which
                                            // was just set to the current user.
                                            var l = new LocationMapLayer
                                            {
                                                ExternalReference = item.ExternalReference,
                                                OverlayBoundTopLeftLatitude = item.OverlayBoundTopLeftLatitude,
                                                OverlayBoundTopLeftLongitude = item.OverlayBoundTopLeftLongitude,
                                                OverlayBoundTopRightLatitude = item.OverlayBoundTopRightLatitude,
                                                OverlayBoundTopRightLongitude = item.OverlayBoundTopRightLongitude,
                                                OverlayImageUri = item.OverlayImageUri,
                                                EventUserId = mapOnDevice.EventUserId
                                            };

                                            //Download the overlay
                                            if (l.OverlayImageUri != null && !string.IsNullOrEmpty(l.OverlayImageUri))
                                            {
                                                // Overlays are stored in a "locationmaplayer"
                                                // subfolder of the documents folder, created if
                                                // missing.
                                                path = DependencyService.Get<IPathService>().GetDocumentsPath();
                                                var fileName = Path.Combine(path, "locationmaplayer");

                                                if (!Directory.Exists(fileName))
                                                {
                                                    Directory.CreateDirectory(fileName);
                                                }

                                                var extension = PathHelpers.GetFileNameFromUrl(l.OverlayImageUri);
                                                // The file is always named ExternalReference plus
                                                // ".png"; for example layer "L1" is written to
                                                // locationmaplayer/L1.png whatever the image URL
                                                // ends with.
                                                fileName = Path.Combine(fileName, item.ExternalReference + ".png");

                                                // The download finishes before the layer is added,
                                                // so a map with several overlays waits for each in
                                                // turn.
                                                await SaveRemoteFileToLocal(l.OverlayImageUri,
                                                                               fileName);

                                                // The stored path is the bare file name, without the
                                                // "locationmaplayer" folder.
                                                l.LocalOverlayImagePath = item.ExternalReference + ".png";
                                                l.EventUserId = Settings.LocalEventUserId;
                                            }

                                            // Layers pick the translation matching the app
                                            // language, else fall back to the first translation
                                            // below.
                                            var translation2 = item.Translations.FirstOrDefault(a => a.Culture == Settings.LanguageCode);

                                            if (translation2 != null)
                                            {
                                                l.Name = translation2.Name;
                                                l.Description = translation2.Description;
                                            }
                                            else
                                            {
                                                l.Name = item.Translations?.FirstOrDefault()?.Name;
                                                l.Description = item.Translations?.FirstOrDefault()?.Description;
                                            }

                                            // The rebuilt layer goes into the map's collection,
                                            // which is persisted with the map below.
                                            mapOnDevice.Layers.Add(l);
                                        }
                                    }

                                    // A single save writes the map with its replaced collections.
                                    await _locationMapRepository.SaveAsync(mapOnDevice);
                                }
                                else
                                {
                                    // The device copy is removed; the final read then returns
                                    // whatever the repository yields for this reference.
                                    await _locationMapRepository.DeleteAsync(mapOnDevice);
                                }
                            }
                        }
                        else
                        {
                            // A map absent from the device is stored only if active; an inactive
                            // unknown map is ignored.
                            if (map.IsActive)
                            {
                                //If the map is not on the device.
                                var newMap = new Data.Entity.LocationMap
                                {
                                    CreatedDate = DateTime.UtcNow,
                                    ExternalReference = map.ExternalReference,
                                    LastUpdatedDate = map.LastUpdatedDate ?? DateTime.UtcNow,
                                    CenterLatitude = map.CenterLatitude,
                                    CenterLongitude = map.CenterLongitude,
                                    ZoomRadius = map.ZoomRadius,
                                    EventUserId = Settings.LocalEventUserId,
                                    Type = map.Type
                                };

                                // Same language-then-first translation choice as for an existing
                                // map.
                                var translation = map.Translations?.FirstOrDefault(a => a.Culture == Settings.LanguageCode) ?? map?.Translations?.FirstOrDefault();

                                if (translation != null)
                                {
                                    newMap.Name = translation.Name;
                                    newMap.Description = translation.Description;
                                }
                                else
                                {
                                    // Translations is null or empty here, so both fields become
                                    // null.
                                    newMap.Name = map.Translations?.FirstOrDefault()?.Name;
                                    newMap.Description = map.Translations?.FirstOrDefault()?.Description;
                                }

                                //Locations
                                if (map.Locations != null)
                                {
                                    // A fresh list is created because the new entity has no
                                    // collection yet.
                                    newMap.Locations = new List<LocationMapLocation>();

                                    foreach (var item in map.Locations)
                                    {
                                        // Unlike updated links, new links also record the current
                                        // event user.
                                        var l = new LocationMapLocation
                                        {
                                            ExternalReference = item.ExternalReference,
                                            EventUserId = Settings.LocalEventUserId
                                        };

                                        // Links are kept in server order.
                                        newMap.Locations.Add(l);
                                    }
                                }

                                //Layers
                                if (map.Layers != null)
                                {
                                    // A fresh list for the new map's layers.
                                    newMap.Layers = new List<LocationMapLayer>();

                                    foreach (var item in map.Layers)
                                    {
                                        // Built exactly as for an existing map, with the current
                                        // event user set directly.
                                        var l = new LocationMapLayer
                                        {
                                            ExternalReference = item.ExternalReference,
                                            OverlayBoundTopLeftLatitude = item.OverlayBoundTopLeftLatitude,
                                            OverlayBoundTopLeftLongitude = item.OverlayBoundTopLeftLongitude,
                                            OverlayBoundTopRightLatitude = item.OverlayBoundTopRightLatitude,
                                            OverlayBoundTopRightLongitude = item.OverlayBoundTopRightLongitude,
                                            OverlayImageUri = item.OverlayImageUri,
                                            EventUserId = Settings.LocalEventUserId
                                        };

                                        //Download the overlay
                                        if (l.OverlayImageUri != null && !string.IsNullOrEmpty(l.OverlayImageUri))
                                        {
                                            // Same overlay folder as in the update branch, created
                                            // on first use.
                                            path = DependencyService.Get<IPathService>().GetDocumentsPath();
                                            var fileName = Path.Combine(path, "locationmaplayer");

                                            if (!Directory.Exists(fileName))
                                            {
                                                Directory.CreateDirectory(fileName);
                                            }

                                            // Same naming rule: layer reference plus ".png", e.g.
                                            // "L2.png".
                                            fileName = Path.Combine(fileName, item.ExternalReference + ".png");

                                            await SaveRemoteFileToLocal(l.OverlayImageUri,
                                                                           fileName);

                                            // The stored path is the bare file name inside the
                                            // overlay folder.
                                            l.LocalOverlayImagePath = item.ExternalReference + ".png";
                                            l.EventUserId = Settings.LocalEventUserId;
                                        }

                                        // Language match first; the else branch uses the first
                                        // translation.
                                        var translation2 = item.Translations.FirstOrDefault(a => a.Culture == Settings.LanguageCode);

                                        if (translation2 != null)
                                        {
                                            l.Name = translation2.Name;
                                            l.Description = translation2.Description;
                                        }
                                        else
                                        {
                                            l.Name = item.Translations?.FirstOrDefault()?.Name;
                                            l.Description = item.Translations?.FirstOrDefault()?.Description;
                                        }

                                        // The layer is added in server order.
                                        newMap.Layers.Add(l);
                                    }
                                }

                                // Persists the new map with its links and layers in one save.
                                await _locationMapRepository.SaveAsync(newMap);
                            }
                        }
                    }
                }
                catch (ServiceAuthenticationException ex)
                {
                    // Authentication failures are the only errors passed back to the caller; the
                    // final device read is then skipped.
                    throw ex;
                }
                catch (Exception ex)
                {
                    // Other failures are tracked and swallowed, and the method still returns the
                    // device copy.
                    CrashHelper.TrackError(ex);
                }
            }

            // Always reads back from the device so the result reflects any insert, update or
            // delete above; null when nothing is stored for the reference.
            var mapFromDevice = await _locationMapRepository.GetByExternalReferenceAsync(externalReference);

            return mapFromDevice;
        }
    }
}
