/*
 * Brings the device's phrase store in line with the server for the current event, then returns
 * whatever is stored locally. When online, it fetches the event's phrases in one request and walks
 * them against a snapshot of the local rows: it adds new active phrases, refreshes changed ones
 * and deletes inactive ones, saving each phrase's audio file under a "phrases" folder. A second
 * pass deletes local rows that are missing from the fetched results. Errors are tracked rather
 * than thrown, so offline or failed calls still return the stored phrases.
 */
using SOLVORO.Mobile.Core.DataServices.Base;
using SOLVORO.Mobile.Core.DataServices.DTO;
using SOLVORO.Mobile.Core.DataServices.Interfaces;
using SOLVORO.Mobile.Core.Helpers;
using SOLVORO.Mobile.Data;
using SOLVORO.Mobile.Data.Entity;
using SOLVORO.Mobile.Data.Repository;
using SOLVORO.Mobile.Data.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace SOLVORO.Mobile.Core.DataServices
{
    /// <summary>
    /// Uses the TotalItems and CurrentItem progress counters and the request provider from
    /// BaseDataService.
    /// </summary>
    public class PhraseService : BaseDataService, IPhraseService
    {
        /// <summary>
        /// Bound to the local event user id read when the service is constructed, so a later change
        /// to that setting does not reach this repository.
        /// </summary>
        private PhraseRepository _repository;

        #region Inherited Methods

        public PhraseService(IRequestProvider requestProvider) : base(requestProvider) { _repository = new PhraseRepository(App.Database, Settings.LocalEventUserId); }

        #endregion

        #region Methods

        public async Task<IEnumerable<TranslatedPhrase>> GetPhrases()
        {
            // Resolved before the online check; it is the root under which the "phrases" audio
            // folder is created.
            var documentsPath = DependencyService.Get<IPathService>().GetDocumentsPath();

            // Offline, the sync is skipped and the method only reads the local store.
            if (App.IsOnline)
            {
                try
                {
                    var uriBuilder = new UriBuilder(GlobalSettings.GuestsEndpoint);
                    uriBuilder.Path = "phrase/getall";

                    // Requests only page 0 of up to 1000 phrases, filtered to the current event,
                    // and the removal pass below compares local rows against this page alone.
                    var request = new RequestDTO() { PageNumber = 0, PageSize = 1000 };
                    request.FilterDescriptors.Add(new SearchFilterDTO{ PropertyName = "EventId", Term = Settings.EventId, Operator =  FilterOperatorDto.IsEqualTo, Type = typeof(int)});

                    var uri = uriBuilder.ToString();
                    var phrases = await _requestProvider.PostAsync<RequestDTO, SearchResultDTO<PhraseDTO>>(uri, request);

                    // A null or empty result leaves the local store untouched, including the
                    // removal pass.
                    if (phrases?.Results != null && phrases.Results.Any())
                    {
                        // Snapshot taken once and used both for matching and for the removal pass
                        // at the end.
                        var phrasesOnDevice = await _repository.GetAllAsync();

                        TotalItems = phrases.Total;

                        foreach (var phrase in phrases.Results)
                        {
                            try
                            {
                                // Incremented before any work, so a phrase that later throws is
                                // still counted in the progress.
                                CurrentItem++;

                                // Matching is by ExternalReference; if several local rows share
                                // one, only the first is considered.
                                var phraseOnDevice = phrasesOnDevice.FirstOrDefault(a => a.ExternalReference == phrase.ExternalReference);

                                // An existing row is refreshed only if it belongs to another event
                                // user, the server copy is newer, or the app language changed. A
                                // null server LastUpdatedDate makes the date comparison false, so
                                // the date alone never triggers a refresh.
                                if (phraseOnDevice != null)
                                {
                                    //Phrase already exists. Check for update
                                    if (Settings.LocalEventUserId != phraseOnDevice.EventUserId ||
                                        phrase.LastUpdatedDate > phraseOnDevice.LastUpdatedDate ||
                                        Settings.LanguageCode != phraseOnDevice.Culture)
                                    {
                                        // A refreshed phrase that is no longer active is deleted
                                        // instead of updated.
                                        if (phrase.IsActive)
                                        {
                                            phraseOnDevice.Culture = Settings.LanguageCode;
                                            phraseOnDevice.Pronounciation = phrase.Pronounciation;
                                            phraseOnDevice.Translation = phrase.Translation;
                                            // A missing server date is stored as the current UTC
                                            // time, so this row will not look stale on the next
                                            // date comparison.
                                            phraseOnDevice.LastUpdatedDate = phrase.LastUpdatedDate ?? DateTime.UtcNow;

                                            // Prefers the translation in the app language and
                                            // otherwise takes the first one; with no translations,
                                            // Section and SourcePhrase keep their old values.
                                            var translation = phrase.Translations.FirstOrDefault(a => a.Culture == Settings.LanguageCode) ?? phrase.Translations?.FirstOrDefault();

                                            if (translation == null)
                                            {
                                                translation = phrase.Translations?.FirstOrDefault();
                                            }

                                            if (translation != null)
                                            {
                                                phraseOnDevice.Section = translation.Section;
                                                phraseOnDevice.SourcePhrase = translation.SourcePhrase;
                                            }

                                            var translationsDirectoryPath = System.IO.Path.Combine(documentsPath, "phrases");

                                            if (!System.IO.Directory.Exists(translationsDirectoryPath))
                                            {
                                                System.IO.Directory.CreateDirectory(translationsDirectoryPath);
                                            }

                                            // Only the file name is stored in Audio, so readers
                                            // must combine it with the documents path and
                                            // "phrases" to reach the file.
                                            var translationFilename = PathHelpers.GetFileNameFromUrl(phrase.Audio);
                                            var translationFilePath = System.IO.Path.Combine(translationsDirectoryPath, translationFilename);

                                            // The download is awaited before the row is saved; if
                                            // it throws, the catch below skips the save for this
                                            // phrase and the loop moves on.
                                            await SaveRemoteFileToLocal(phrase.Audio, translationFilePath, true);

                                            phraseOnDevice.Audio = translationFilename;
                                            await _repository.SaveAsync(phraseOnDevice);
                                        }
                                        else
                                        {
                                            await _repository.DeleteAsync(phraseOnDevice);
                                            // Dropped from the snapshot so the removal pass does
                                            // not try to delete it a second time.
                                            phrasesOnDevice.Remove(phraseOnDevice);
                                        }
                                    }
                                }
                                else
                                {
                                    // New phrases that are inactive on the server are not stored.
                                    if (phrase.IsActive)
                                    {
                                        var localPhrase = new TranslatedPhrase()
                                        {
                                            CreatedDate = DateTime.UtcNow,
                                            Culture = Settings.LanguageCode,
                                            ExternalReference = phrase.ExternalReference,
                                            LastUpdatedDate = phrase.LastUpdatedDate ?? DateTime.UtcNow,
                                            Pronounciation = phrase.Pronounciation,
                                            Translation = phrase.Translation,
                                        };

                                        var translation = phrase.Translations.FirstOrDefault(a => a.Culture == Settings.LanguageCode) ?? phrase.Translations?.FirstOrDefault();

                                        if (translation != null)
                                        {
                                            localPhrase.Section = translation.Section;
                                            localPhrase.SourcePhrase = translation.SourcePhrase;
                                        }

                                        var phrasesDirectoryPath = System.IO.Path.Combine(documentsPath, "phrases");

                                        if (!System.IO.Directory.Exists(phrasesDirectoryPath))
                                        {
                                            System.IO.Directory.CreateDirectory(phrasesDirectoryPath);
                                        }

                                        var phraseFilename = PathHelpers.GetFileNameFromUrl(phrase.Audio);
                                        var phraseFilePath = System.IO.Path.Combine(phrasesDirectoryPath, phraseFilename);

                                        await SaveRemoteFileToLocal(phrase.Audio, phraseFilePath);

                                        localPhrase.Audio = phraseFilename;
                                        await _repository.SaveAsync(localPhrase);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // Per-phrase failures are recorded and the remaining phrases are
                                // still processed.
                                CrashHelper.TrackError(ex);
                            }
                        }

                        // Rows are collected first and deleted afterwards, so the snapshot is not
                        // changed while it is being enumerated.
                        var phrasesToRemove = new List<TranslatedPhrase>();

                        foreach (var phraseOnDevice in phrasesOnDevice)
                        {
                            var onlinePhrase = phrases.Results.FirstOrDefault(l => l.ExternalReference == phraseOnDevice.ExternalReference);

                            // If phrase is not in the online event, delete it locally
                            if (onlinePhrase == null || !onlinePhrase.IsActive)
                            {
                                phrasesToRemove.Add(phraseOnDevice);
                            }
                        }

                        foreach (var phraseToDelete in phrasesToRemove)
                        {
                            await _repository.DeleteAsync(phraseToDelete);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failed request or removal pass is recorded and control falls through to
                    // return the local data.
                    CrashHelper.TrackError(ex);
                }
            }

            // Read again after syncing, so the result reflects every save and delete above, or
            // just the stored rows when offline or after a failure.
            var results = await _repository.GetAllAsync();

            return results;
        }

        #endregion
    }
}
