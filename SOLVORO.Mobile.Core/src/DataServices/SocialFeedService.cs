/*
 * Keeps a local database copy of social feed settings and feed items in step with the guests
 * endpoint, then answers reads from the local repositories, so callers get stored data whether or
 * not a sync ran. Each sync matches server and device records by ExternalReference. It rewrites a
 * stored record only when that record belongs to another local event user or the server copy is
 * newer, and it deletes records the server marks inactive. Item images are downloaded into the
 * documents folder under a name built from the reference. Sync errors are reported through
 * CrashHelper and swallowed. UploadContentAsync sends a media file first and then posts the item
 * with the URLs the server returned.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using SOLVORO.Mobile.Core.DataServices.Base;
using SOLVORO.Mobile.Core.DataServices.DTO;
using SOLVORO.Mobile.Core.DataServices.Interfaces;
using SOLVORO.Mobile.Core.Helpers;
using SOLVORO.Mobile.Data;
using SOLVORO.Mobile.Data.Entity;
using SOLVORO.Mobile.Data.Repository;
using SOLVORO.Mobile.Data.Services;
using Xamarin.Forms;

namespace SOLVORO.Mobile.Core.DataServices
{
    public class SocialFeedService : BaseDataService, ISocialFeedService
    {
        /// <summary>
        /// Stores feed content rows; the brand-wide sync deletes rows here and the per-setting sync
        /// only adds, updates or deletes matched ones.
        /// </summary>
        private SocialFeedItemRepository _repository;
        private SocialFeedSettingRepository _settingRepository;
        
        /// <summary>
        /// Both repositories receive the value of Settings.LocalEventUserId read at construction,
        /// while the sync methods compare stored rows against the value current at call time.
        /// </summary>
        public SocialFeedService(IRequestProvider requestProvider) : base(requestProvider)
        {
            _repository = new SocialFeedItemRepository(App.Database, Settings.LocalEventUserId);
            _settingRepository = new SocialFeedSettingRepository(App.Database, Settings.LocalEventUserId);
        }

        /// <summary>
        /// When online, fetches the setting by reference and updates or creates the local row, then
        /// returns whatever the repository holds for that reference. That is null when nothing was
        /// ever stored and the fetch failed or ran offline.
        /// </summary>
        public async Task<SocialFeedSetting> GetFeedSetting(string externalReference)
        {
            if (App.IsOnline)
            {
                try
                {
                    var builder = new UriBuilder(GlobalSettings.GuestsEndpoint)
                    {
                        Path = "socialfeedsetting/getbyexternalreference/" + externalReference
                    };

                    string uri = builder.ToString();
                    // A null server result leaves the local row untouched, and the method falls
                    // through to the local read.
                    SocialFeedSettingDTO settingFromServer = await _requestProvider.GetAsync<SocialFeedSettingDTO>(uri);
                    if (settingFromServer != null)
                    {
                        var settingFromDevice = await _settingRepository.GetByExternalReferenceAsync(externalReference);
                        if (settingFromDevice != null)
                        {
                            // The stored row is refreshed when it was saved under a different
                            // local event user, or when the server date is later. If the server
                            // sends no LastUpdatedDate, the lifted comparison is false, so only a
                            // user mismatch triggers a refresh.
                            if (Settings.LocalEventUserId != settingFromDevice.EventUserId || settingFromServer.LastUpdatedDate > settingFromDevice.LastUpdatedDate)
                            {
                                // The translation for the current language code is preferred, with
                                // the first translation as fallback. When the list is empty,
                                // Description keeps its old value.
                                var translation = settingFromServer.Translations.FirstOrDefault(a => a.Culture == Settings.LanguageCode);
                                if (translation == null)
                                {
                                    translation = settingFromServer.Translations.FirstOrDefault();
                                }

                                if (translation != null)
                                {
                                    settingFromDevice.Description = translation.Description;
                                }

                                // In this branch only Description is copied onto the stored row;
                                // its LastUpdatedDate and Culture stay as they were.
                                await _settingRepository.SaveAsync(settingFromDevice);
                            }
                        }
                        else
                        {
                            // A new row takes the server's LastUpdatedDate, or the current UTC
                            // time when the server sends none, and records the language code in
                            // use when it was created.
                            var socialFeedSetting = new SocialFeedSetting
                            {
                                CreatedDate = DateTime.UtcNow,
                                Culture = Settings.LanguageCode,
                                ExternalReference = settingFromServer.ExternalReference,
                                LastUpdatedDate = settingFromServer.LastUpdatedDate ?? DateTime.UtcNow
                            };

                            var translation = settingFromServer.Translations.FirstOrDefault(a => a.Culture == Settings.LanguageCode);
                            if (translation == null)
                            {
                                translation = settingFromServer.Translations.FirstOrDefault();
                            }

                            if (translation != null)
                            {
                                socialFeedSetting.Description = translation.Description;
                            }

                            await _settingRepository.SaveAsync(socialFeedSetting);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure in the request, the translation lookup or the save is tracked
                    // and swallowed, so the caller still gets the local copy below.
                    CrashHelper.TrackError(ex);
                }
            }

            return await _settingRepository.GetByExternalReferenceAsync(externalReference);
        }
        
        /// <summary>
        /// Runs the brand-wide sync only when online and isForceRefresh is true; otherwise it just
        /// returns every stored item. After a sync the device holds only items the server returned
        /// that are active.
        /// </summary>
        public async Task<IEnumerable<SocialFeedContent>> GetFeedItems(bool isForceRefresh)
        {
            if (App.IsOnline && isForceRefresh)
            {
                try
                {
                    // The documents path is resolved once and reused for every image downloaded in
                    // this sync.
                    var path = DependencyService.Get<IPathService>().GetDocumentsPath();
                    var builder = new UriBuilder(GlobalSettings.GuestsEndpoint)
                    {
                        Path = "socialfeedcontent/getallforbrand/" + Settings.BrandExternalReference.ToString()
                    };

                    string uri = builder.ToString();
                    SearchResultDTO<SocialFeedContentDTO> feedsFromServer = await _requestProvider.GetAsync<SearchResultDTO<SocialFeedContentDTO>>(uri);
                    // Device items are read once before the loop, so rows saved or deleted during
                    // the loop are not reflected in this list.
                    var feedsFromDevice = await _repository.GetAllAsync();
                    if (feedsFromServer?.Results != null)
                    {
                        // With Total at 0 the update loop is skipped, but the cleanup below still
                        // runs. An empty, non-null Results list therefore deletes every stored
                        // item.
                        if (feedsFromServer.Total > 0)
                        {
                            foreach (var feedItemDTO in feedsFromServer.Results)
                            {
                                // Matching is a linear search by ExternalReference for each server
                                // item.
                                var existingFeedItem = feedsFromDevice.FirstOrDefault(a => a.ExternalReference == feedItemDTO.ExternalReference);
                                if (existingFeedItem != null)
                                {
                                    // Same refresh rule as for settings: another user's row or a
                                    // newer server date. An item whose date is unchanged is left
                                    // as is, image included.
                                    if (Settings.LocalEventUserId != existingFeedItem.EventUserId || feedItemDTO.LastUpdatedDate > existingFeedItem.LastUpdatedDate)
                                    {
                                        // An item the server marks inactive removes the stored
                                        // copy. An inactive item with no stored copy is never
                                        // created, as the else branch below shows.
                                        if (feedItemDTO.IsActive)
                                        {
                                            existingFeedItem.Content = feedItemDTO.Content;
                                            existingFeedItem.SocialFeedType = feedItemDTO.SocialFeedType;
                                            existingFeedItem.Url = feedItemDTO.Url;
                                            existingFeedItem.ContentDate = feedItemDTO.ContentDate;
                                            existingFeedItem.SocialFeedSettingReference = feedItemDTO.SocialFeedSettingReference;
                                            existingFeedItem.LastUpdatedDate = feedItemDTO.LastUpdatedDate ?? DateTime.UtcNow;
                                            existingFeedItem.MediaUrl = feedItemDTO.MediaUrl;

                                            if (!string.IsNullOrEmpty(feedItemDTO.ImageUrl))
                                            {
                                                // The extension comes from the last path segment, so
                                                // ".../img.jpg" gives ".jpg". Naming the file by
                                                // ExternalReference means a later sync overwrites
                                                // the same file rather than adding one.
                                                var extension = Path.GetExtension(feedItemDTO.ImageUrl);
                                                string fileName = feedItemDTO.ExternalReference + extension;
                                                // GetImagePath returns null when the combined name
                                                // would land outside the documents folder. In that
                                                // case nothing is downloaded and ImageUrl keeps its
                                                // previous value.
                                                string imagePath = GetImagePath(path, fileName);
                                                if (imagePath != null)
                                                {
                                                    // The download finishes before ImageUrl changes. If
                                                    // it throws, control jumps to the catch, which ends
                                                    // the loop and skips the cleanup, while items saved
                                                    // earlier in the loop stay saved.
                                                    await SaveRemoteFileToLocal(feedItemDTO.ImageUrl, imagePath);
                                                    // Only the file name is stored, not the full path,
                                                    // so readers must join it with the documents path
                                                    // themselves.
                                                    existingFeedItem.ImageUrl = fileName;
                                                }
                                            }

                                            await _repository.SaveAsync(existingFeedItem);
                                        }
                                        else
                                        {
                                            await _repository.DeleteAsync(existingFeedItem);
                                        }
                                    }
                                }
                                else
                                {
                                    if (feedItemDTO.IsActive)
                                    {
                                        // The creation date is local UTC time. The server's date
                                        // is kept in LastUpdatedDate, with now as the fallback
                                        // when it is missing.
                                        var newFeedItem = new SocialFeedContent
                                        {
                                            CreatedDate = DateTime.UtcNow,
                                            ExternalReference = feedItemDTO.ExternalReference,
                                            LastUpdatedDate = feedItemDTO.LastUpdatedDate ?? DateTime.UtcNow,
                                            Content = feedItemDTO.Content,
                                            ContentDate = feedItemDTO.ContentDate,
                                            SocialFeedType = feedItemDTO.SocialFeedType,
                                            MediaUrl = feedItemDTO.MediaUrl,
                                            SocialFeedSettingReference = feedItemDTO.SocialFeedSettingReference,
                                            Url = feedItemDTO.Url
                                        };

                                        if (!string.IsNullOrEmpty(feedItemDTO.ImageUrl))
                                        {
                                            var extension = Path.GetExtension(feedItemDTO.ImageUrl);
                                            string fileName = feedItemDTO.ExternalReference + extension;
                                            string imagePath = GetImagePath(path, fileName);
                                            if (imagePath != null)
                                            {
                                                await SaveRemoteFileToLocal(feedItemDTO.ImageUrl, imagePath);
                                                newFeedItem.ImageUrl = fileName;
                                            }
                                        }

                                        await _repository.SaveAsync(newFeedItem);
                                    }
                                }
                            }
                        }
                        
                        // Stored items whose reference is absent from the server result are
                        // removed. For example, a device holding A, B and C receives A and C, so B
                        // is deleted. The server reference list is rebuilt for each device item
                        // checked.
                        List<SocialFeedContent> oldFeeds = feedsFromDevice.Where(a => !feedsFromServer.Results.Select(b => b.ExternalReference).Contains(a.ExternalReference)).ToList();
                        foreach (var oldFeed in oldFeeds)
                        {
                            await _repository.DeleteAsync(oldFeed);
                        }
                    }
                }
                catch (Exception ex)
                {
                    CrashHelper.TrackError(ex);
                }
            }

            // Returns the full local set, whether the sync ran, failed part way or was skipped.
            return await _repository.GetAllAsync();
        }

        /// <summary>
        /// Syncs only the items of one feed setting and runs whenever the device is online, with no
        /// force flag. Unlike the brand-wide overload it has no cleanup step, so stored items
        /// missing from the server result are kept.
        /// </summary>
        public async Task<IEnumerable<SocialFeedContent>> GetFeedItems(string socialFeedSettingReference)
        {
            if (App.IsOnline)
            {
                try
                {
                    string path = DependencyService.Get<IPathService>().GetDocumentsPath();
                    var builder = new UriBuilder(GlobalSettings.GuestsEndpoint)
                    {
                        Path = "socialfeedcontent/getall"
                    };

                    // A single page is requested (page 0, size 100), so this call syncs only what
                    // that page returns.
                    RequestDTO requestDto = new RequestDTO()
                    {
                        PageNumber = 0,
                        PageSize = 100
                    };
                    // Backslashes and double quotes are removed so the reference cannot end the
                    // quoted literal in the filter text; for example, ab"c becomes abc. A null
                    // reference becomes an empty string.
                    string safeReference = (socialFeedSettingReference ?? string.Empty).Replace("\\", string.Empty).Replace("\"", string.Empty);
                    // The filter goes out as the text of a lambda that selects contents whose
                    // setting has this ExternalReference.
                    requestDto.FilterDescriptors.Add(new SearchFilterDTO() { Func = "r => r.SocialFeedSetting != null && r.SocialFeedSetting.ExternalReference == \"" + safeReference + "\"", Type = typeof(IList<>) });

                    string uri = builder.ToString();
                    SearchResultDTO<SocialFeedContentDTO> feedsFromServer = await _requestProvider.PostAsync<RequestDTO, SearchResultDTO<SocialFeedContentDTO>>(uri, requestDto);
                    if (feedsFromServer?.Results != null)
                    {
                        // A zero Total changes nothing locally, since there is no cleanup step in
                        // this overload.
                        if (feedsFromServer.Total > 0)
                        {
                            // Local rows are read with the original, unstripped reference, and
                            // only after the server has returned items.
                            var feedsFromDevice = await _repository.GetAllAsync(socialFeedSettingReference);
                            foreach (var feedItem in feedsFromServer.Results)
                            {
                                var existingFeedItem = feedsFromDevice.FirstOrDefault(a => a.ExternalReference == feedItem.ExternalReference);
                                if (existingFeedItem != null)
                                {
                                    // Same rule as the brand-wide sync: another user's row or a
                                    // newer server date.
                                    if (Settings.LocalEventUserId != existingFeedItem.EventUserId || feedItem.LastUpdatedDate > existingFeedItem.LastUpdatedDate)
                                    {
                                        if (feedItem.IsActive)
                                        {
                                            existingFeedItem.Content = feedItem.Content;
                                            existingFeedItem.SocialFeedType = feedItem.SocialFeedType;
                                            existingFeedItem.Url = feedItem.Url;
                                            existingFeedItem.MediaUrl = feedItem.MediaUrl;
                                            existingFeedItem.ContentDate = feedItem.ContentDate;
                                            existingFeedItem.SocialFeedSettingReference = feedItem.SocialFeedSettingReference;
                                            existingFeedItem.LastUpdatedDate = feedItem.LastUpdatedDate ?? DateTime.UtcNow;
                                            
                                            if (!string.IsNullOrEmpty(feedItem.ImageUrl))
                                            {
                                                var extension = Path.GetExtension(feedItem.ImageUrl);
                                                string fileName = feedItem.ExternalReference + extension;
                                                // A null path means the name escaped the documents
                                                // folder, so the image is skipped.
                                                string imagePath = GetImagePath(path, fileName);
                                                if (imagePath != null)
                                                {
                                                    // A failed download throws into the catch and stops
                                                    // the rest of the loop.
                                                    await SaveRemoteFileToLocal(feedItem.ImageUrl, imagePath);
                                                    existingFeedItem.ImageUrl = fileName;
                                                }
                                            }

                                            await _repository.SaveAsync(existingFeedItem);
                                        }
                                        else
                                        {
                                            // Inactive on the server means the local copy is
                                            // removed.
                                            await _repository.DeleteAsync(existingFeedItem);
                                        }
                                    }
                                }
                                else
                                {
                                    // Inactive items with no local copy are skipped.
                                    if (feedItem.IsActive)
                                    {
                                        var newFeedItem = new SocialFeedContent
                                        {
                                            CreatedDate = DateTime.UtcNow,
                                            ExternalReference = feedItem.ExternalReference,
                                            LastUpdatedDate = feedItem.LastUpdatedDate ?? DateTime.UtcNow,
                                            Content = feedItem.Content,
                                            ContentDate = feedItem.ContentDate,
                                            MediaUrl = feedItem.MediaUrl,
                                            SocialFeedType = feedItem.SocialFeedType,
                                            SocialFeedSettingReference = feedItem.SocialFeedSettingReference,
                                            Url = feedItem.Url
                                        };

                                        if (!string.IsNullOrEmpty(feedItem.ImageUrl))
                                        {
                                            var extension = Path.GetExtension(feedItem.ImageUrl);
                                            string fileName = feedItem.ExternalReference + extension;
                                            string imagePath = GetImagePath(path, fileName);
                                            if (imagePath != null)
                                            {
                                                await SaveRemoteFileToLocal(feedItem.ImageUrl, imagePath);
                                                newFeedItem.ImageUrl = fileName;
                                            }
                                        }

                                        await _repository.SaveAsync(newFeedItem);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    CrashHelper.TrackError(ex);
                }
            }

            // Returns the stored items for this setting, which are the only source when offline or
            // after an error.
            return await _repository.GetAllAsync(socialFeedSettingReference);
        }

        /// <summary>
        /// Downloads the whole body into memory and writes it to imagePath, replacing any existing
        /// file. An invalid or relative URL makes the Uri constructor throw, and a non-success
        /// status makes GetByteArrayAsync throw. Both reach the caller's catch.
        /// </summary>
        private static async Task SaveRemoteFileToLocal(string imageUrl, string imagePath)
        {
            var baseUri = new Uri(imageUrl);
            HttpClientHandler clientHandler = new HttpClientHandler();
            using (HttpClient httpClient = new HttpClient(clientHandler))
            {
                httpClient.BaseAddress = baseUri;
                byte[] fileBytes = await httpClient.GetByteArrayAsync(baseUri);
                File.WriteAllBytes(imagePath, fileBytes);
            }
        }

        /// <summary>
        /// Resolves both the root and the combined path to absolute form and returns the path only
        /// if it lies under the root. For root /docs, the name x.jpg gives /docs/x.jpg, while
        /// ../x.jpg resolves to /x.jpg and gives null. An empty basePath means the current
        /// directory.
        /// </summary>
        private static string GetImagePath(string basePath, string fileName)
        {
            string root = Path.GetFullPath(string.IsNullOrEmpty(basePath) ? "." : basePath);
            string fullPath = Path.GetFullPath(Path.Combine(root, fileName));
            // The trailing separator keeps a sibling such as /docs2/x.jpg from passing a prefix
            // test against /docs.
            string rootWithSeparator = root.EndsWith(Path.DirectorySeparatorChar.ToString()) ? root : root + Path.DirectorySeparatorChar;
            return fullPath.StartsWith(rootWithSeparator, StringComparison.Ordinal) ? fullPath : null;
        }

        /// <summary>
        /// A local lookup only, with no server call and no sync.
        /// </summary>
        public async Task<SocialFeedContent> GetFeedItemById(int feedItemId)
        {
            var feedFromDevice = await _repository.GetByIdAsync(feedItemId);
            return feedFromDevice;
        }

        /// <summary>
        /// A local lookup by reference, with no server call.
        /// </summary>
        public async Task<SocialFeedContent> GetFeedItemByExternalReference(string externalReference)
        {
            var feedFromDevice = await _repository.GetByExternalReferenceAsync(externalReference);
            return feedFromDevice;
        }

        /// <summary>
        /// Uploads in two steps: the file goes to processmedia, then the item is posted with the
        /// media URLs returned. It returns true only when both succeed, and false when offline or
        /// when either response is missing or unsuccessful. There is no try/catch, so request
        /// errors reach the caller.
        /// </summary>
        public async Task<bool> UploadContentAsync(SocialFeedContentDTO dto, Stream fileStream, string filename)
        {
            if (App.IsOnline)
            {
                var builder = new UriBuilder(GlobalSettings.GuestsEndpoint)
                {
                    Path = "socialfeedcontent/processmedia"
                };

                string uri = builder.ToString();

                // Disposing formData disposes the StreamContent and with it fileStream, so the
                // caller's stream is closed once this block ends.
                using (var formData = new MultipartFormDataContent())
                {
                    var fileStreamContent = new StreamContent(fileStream);
                    // The part is named file and carries the caller's file name. It is sent as
                    // generic binary data.
                    fileStreamContent.Headers.ContentDisposition = new System.Net.Http.Headers.ContentDispositionHeaderValue("form-data")
                    {
                        Name = "file",
                        FileName = filename,
                    };
                    fileStreamContent.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/octet-stream");

                    formData.Add(fileStreamContent);

                    ResultDTO<ProcessMediaResultDTO> uploadMediaResponse = await _requestProvider.PostAsync<ResultDTO<ProcessMediaResultDTO>>(uri, formData);
                    if (uploadMediaResponse != null && uploadMediaResponse.Success)
                    {
                        var mediaResult = uploadMediaResponse.Value;

                        builder = new UriBuilder(GlobalSettings.GuestsEndpoint)
                        {
                            Path = "socialfeedcontent/post"
                        };

                        uri = builder.ToString();

                        // The caller's dto is changed in place, so it holds the server's URLs even
                        // when the post below fails.
                        dto.ImageUrl = mediaResult.ImageUrl;
                        dto.MediaUrl = mediaResult.MediaUrl;
                        dto.OriginalImageUrl = mediaResult.OriginalImageUrl;
                        dto.OriginalMediaUrl = mediaResult.OriginalMediaUrl;

                        // The item is posted only after the media step succeeded. A failure here
                        // leaves the uploaded media on the server and returns false.
                        ResultDTO<string> response = await _requestProvider.PostAsync<SocialFeedContentDTO, ResultDTO<string>>(uri, dto);
                        if (response != null && response.Success)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }
    }
}
