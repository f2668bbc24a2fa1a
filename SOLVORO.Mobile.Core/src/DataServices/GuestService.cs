/*
 * Keeps a guest's event data on the device in step with the guest service and returns the stored
 * guest. The stored guest is read first; when the app is online, the token check passes and a
 * refresh is forced, the server guest is fetched. That guest updates shared Settings and App
 * flags, the event user and its event dates. Then either its items are merged into the stored
 * guest or a new guest is built from them, with ticket, document, image and logo files downloaded
 * into the documents folder. Stored items the server no longer lists as active are deleted,
 * activity reminders are cancelled and rescheduled, and the guest is read back from the database,
 * unless the server marked the guest inactive, which returns null.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SOLVORO.Mobile.Core.DataServices.DTO;
using SOLVORO.Mobile.Core.DataServices.Interfaces;
using SOLVORO.Mobile.Core.Helpers;
using SOLVORO.Mobile.Data.Entity;
using SOLVORO.Mobile.Data.Services;
using Xamarin.Forms;
using Syncfusion.SfPdfViewer.XForms;

namespace SOLVORO.Mobile.Core.DataServices
{
    public partial class GuestService : BaseDataService, IGuestService
    {
        /// <summary>
        /// Returns the guest stored on the device, merged with the server copy first. The merge
        /// runs only when the app is online, the access token check passes and isForceRefresh is
        /// true. It returns null when the server marks the guest inactive. Any failure, from the
        /// server call, file work or the database, is rethrown wrapped in a single exception.
        /// </summary>
        public async Task<Guest> GetGuestByExternalReferenceFromLocalAsync(string guestReference, bool isForceRefresh = false)
        {
            // The early null return, the reminder step and the final read-back all run inside this
            // block. Any exception thrown anywhere below, including from repositories, downloads
            // or the PDF viewer, ends in the single wrap at the end of the method.
            try
            {
                // The stored guest is read before any server call. Whether it is null decides,
                // further down, between merging into an existing guest and building a new one.
                // Offline or without a forced refresh, it is only used for nothing more than this
                // check.
                Guest guestFromLocal = await _repository.GetByExternalReferenceAsync(guestReference);
                // The notification service is resolved once here and reused in two places:
                // cancelling reminders for deleted activities, and cancelling and rescheduling
                // reminders at the end of the refresh.
                INotificationService _notificationService = DependencyService.Get<INotificationService>();

                // All three conditions must hold for the server to be contacted. Otherwise no
                // server data is read, no reminders are rescheduled, and the stored guest is
                // simply read back at the end.
                if (App.IsOnline && CheckAccessToken() && isForceRefresh)
                {
                    GuestDTO guestFromServer = null;
                    // Setting Path replaces any path already on the endpoint base, so only its
                    // scheme, host and port are kept. For example, a reference of "G1" gives the
                    // path "Guest/GetByExternalReference/G1" on that host.
                    var uriBuilder = new UriBuilder(GlobalSettings.GuestsEndpoint)
                    {
                        Path =
                            $"Guest/GetByExternalReference/{guestReference}"
                    };

                    // The request provider turns the response into a GuestDTO. The call is awaited
                    // inside the try, so a failed request ends the method through the outer wrap
                    // before any setting or stored data is changed.
                    guestFromServer = await _requestProvider
                       .GetAsync<GuestDTO>(uriBuilder.ToString());

                    // With no server guest, every update below is skipped, but the reminder step
                    // after this block still runs. It cancels and reschedules reminders for the
                    // activities already on the device.
                    if (guestFromServer != null)
                    {
                        // The date format is applied before the active check, so it is updated
                        // even for a guest who turns out to be inactive.
                        Settings.PersonalItineraryDateFormat = guestFromServer.MobileItineraryPreferredDateFormat;
                        // Returning null here also skips the final read from the database. The
                        // caller gets null even when a stored guest exists, and only the date
                        // format and the inactive flag have been changed.
                        if (guestFromServer.IsActive == false)
                        {
                            // The flag is set and the method returns at once. Local data, files
                            // and scheduled reminders are left untouched.
                            App.IsCurrentGuestInactive = true;
                            return null;
                        }
                        else
                        {
                            // The primary flag goes into Settings at once. It reaches the stored
                            // guest only when the merge below runs, so Settings can differ from
                            // the stored guest when the merge is skipped because the server date
                            // is not newer.
                            Settings.IsPrimaryGuest = guestFromServer.IsPrimaryGuest;
                            // Brand and tab setup is awaited before the event user is touched. A
                            // failure there stops the refresh before any event user, guest or file
                            // change is made.
                            await SetupBrandAndTabItemsAsync(guestFromServer);
                            // Check-in is reset to off on every refresh. It is turned back on only
                            // below, when today is an event date the guest has not checked in for.
                            Settings.IsGuestCheckinEnabled = false;

                            // The event user is found by the id held in Settings. It may be null;
                            // each step below that changes, saves or reads it checks for that
                            // first.
                            var eventUser = await _eventUserRepository.GetByIdAsync(Settings.LocalEventUserId);

                            // The brand's own name is used first. If it is blank, the translation
                            // for the current language is used instead.
                            var serverBrandingEventName = guestFromServer.Brand.Name;

                            // Whitespace-only names count as blank here, so a brand name made only
                            // of spaces also falls back to the translation.
                            if (string.IsNullOrWhiteSpace(serverBrandingEventName))
                            {
                                // The translation must match Settings.LanguageCode exactly. When
                                // none matches, the name stays null, and the check below then
                                // leaves the stored event name unchanged.
                                serverBrandingEventName = guestFromServer?.Brand?.Translations
                                    ?.FirstOrDefault(a => a.Culture == Settings.LanguageCode)?.Name;
                            }

                            // The event name is only replaced when both parts are present. For
                            // example, brand "Summit" and event "Day One" give "Summit - Day One".
                            if (!string.IsNullOrWhiteSpace(serverBrandingEventName) && !string.IsNullOrWhiteSpace(guestFromServer.EventName) && eventUser != null)
                            {
                                // The name is changed only in memory here. It reaches the database
                                // through whichever SaveAsync call below runs, and one of them
                                // runs on every path where the event user exists.
                                eventUser.EventName = serverBrandingEventName + " - " + guestFromServer.EventName;
                            }

                            // Set the guest self-checkin on/off if event configuration is set and guest is checked in
                            if (guestFromServer.Event.IsGuestCheckinEnabled && guestFromServer.Event.EventDates != null)
                            {
                                // The server date matches only when its StartDate equals today's
                                // UTC date at midnight. A start date with any time part never
                                // matches, so guest check-in stays off for that day.
                                var matchingEventDate = guestFromServer.Event.EventDates.FirstOrDefault(a => a.StartDate == DateTime.UtcNow.Date);

                                // Only a server date for today leads into the date sync. The
                                // guest's own check-in state is then read from the dates stored on
                                // the event user, not from the server list.
                                if (matchingEventDate != null)
                                {
                                    // Check if all event dates are in the db - especially if new ones are added
                                    // Otherwise we get an entity not in collection state error when we try so save our updated guest entity
                                    if (eventUser != null)
                                    {
                                        // Server dates are matched on both StartDate and
                                        // ExternalReference. A date whose start moved on the
                                        // server is added as a new row, and the old row is kept.
                                        foreach (var ed in guestFromServer.Event.EventDates)
                                        {
                                            var localEventDate = eventUser.EventDates.FirstOrDefault(a =>
                                                a.StartDate == ed.StartDate &&
                                                a.ExternalReference == ed.ExternalReference);

                                            if (localEventDate == null)
                                            {
                                                // Only start, creation date and reference are copied
                                                // from the server date. No check-in date is copied,
                                                // so whether today counts as checked in depends on
                                                // the row already stored.
                                                eventUser.EventDates.Add(new EventDate
                                                {
                                                    StartDate = ed.StartDate,
                                                    CreatedDate = ed.CreatedDate,
                                                    ExternalReference = ed.ExternalReference
                                                });
                                            }
                                        }

                                        // The event user is saved before looking up today's date,
                                        // so newly added dates exist in the database when the save
                                        // of the guest happens later.
                                        await _eventUserRepository.SaveAsync(eventUser);

                                        // Unlike the loop above, this lookup matches on reference
                                        // only. If several rows share a reference, the first one
                                        // decides.
                                        var matchingGuestDate = eventUser.EventDates.FirstOrDefault(a =>
                                            a.ExternalReference == matchingEventDate.ExternalReference);

                                        // A null CheckinDate means the guest has not checked in
                                        // for today. Only then is self check-in offered.
                                        if (matchingGuestDate != null && matchingGuestDate.CheckinDate == null)
                                        {
                                            // Settings.IsGuestCheckinEnabled was reset to false
                                            // earlier in this refresh. This is the only step in
                                            // the method that sets it to true.
                                            Settings.IsGuestCheckinEnabled = true;
                                        }
                                    }
                                }
                                else if (eventUser != null)
                                {
                                    // Today is not an event date: the event user is still saved,
                                    // so a changed event name is kept.
                                    await _eventUserRepository.SaveAsync(eventUser);
                                }
                            }
                            else
                            {
                                if (eventUser != null)
                                {
                                    // The event user is saved on this path too, so a changed event
                                    // name is kept even when check-in is not configured.
                                    await _eventUserRepository.SaveAsync(eventUser);
                                }
                            }

                            // A stored guest is merged in place. A guest not yet on the device is
                            // built from scratch in the branch below.
                            if (guestFromLocal != null)
                            {
                                // Update Branding/Configuration if new
                                if (App.AppConfigurationLastUpdatedDate == null || (guestFromServer.AppConfiguration.LastUpdatedDate != null && guestFromServer.AppConfiguration.LastUpdatedDate > App.AppConfigurationLastUpdatedDate))
                                {
                                    // Branding is applied when no configuration date is held yet,
                                    // or when the server sends a date strictly newer than the held
                                    // one. This check sits inside the stored-guest branch, so a
                                    // guest new to this device does not apply branding here.
                                    await App.SetBranding(guestFromServer.AppConfiguration);
                                }

                                // The whole merge of child items depends on the guest's own
                                // LastUpdatedDate being newer than the stored one. Changes to
                                // activities, travel, documents or tickets are not picked up
                                // unless the guest date also moves forward. A null server date
                                // skips the merge.
                                if (guestFromServer.LastUpdatedDate != null &&
                                    guestFromServer.LastUpdatedDate > guestFromLocal.LastUpdatedDate)
                                {
                                    // The documents path read next is shared by the profile photo,
                                    // activity images, travel tickets, airline logos and the later
                                    // pass over all stored activities in this branch.
                                    if (guestFromServer.IsActive == true)
                                    {
                                        // Update Profile Photo
                                        string documentsPath = DependencyService.Get<IPathService>().GetDocumentsPath();

                                        // A null or empty photo URI leaves both the earlier photo
                                        // file and Settings.ProfilePhoto as they were.
                                        if (!string.IsNullOrEmpty(guestFromServer.ProfilePhotoUri))
                                        {
                                            // The file name is fixed per user, so each download
                                            // overwrites the previous photo.
                                            var fileName = $"{Settings.UserId}_profile.png";
                                            // The photo goes straight into the documents folder,
                                            // not into a subfolder like activity images or
                                            // tickets.
                                            string file = Path.Combine(documentsPath, fileName);

                                            // The download is awaited before the name is stored.
                                            // If it throws, the method ends through the outer wrap
                                            // and Settings.ProfilePhoto is not changed.
                                            await SaveRemoteFileToLocal(guestFromServer.ProfilePhotoUri, file);

                                            // Settings keeps only the file name, so the full path
                                            // has to be rebuilt from the documents folder whenever
                                            // the photo is shown.
                                            Settings.ProfilePhoto = fileName;
                                        }

                                        // Names, e-mail and the primary flag are assigned with no
                                        // null checks, so a null sent by the server replaces the
                                        // stored value.
                                        guestFromLocal.FirstName = guestFromServer.FirstName;
                                        guestFromLocal.LastName = guestFromServer.LastName;
                                        // The profile page shows the stored e-mail
                                        guestFromLocal.Email = guestFromServer.Email;
                                        guestFromLocal.IsPrimaryGuest = guestFromServer.IsPrimaryGuest;
                                        // The cast cannot fail because the null check above
                                        // guarantees a value. Storing it makes the next refresh
                                        // skip the merge until the server date moves forward
                                        // again.
                                        guestFromLocal.LastUpdatedDate = (DateTime)guestFromServer.LastUpdatedDate;

                                        // A consent setting changes only when the server sends
                                        // that consent type. Types the server leaves out keep
                                        // their earlier value.
                                        if (guestFromServer.Consents != null)
                                        {
                                            // FirstOrDefault takes the first entry of each consent
                                            // type. If the server sends two entries of one type,
                                            // the later one has no effect.
                                            var consentEmail =
                                                guestFromServer.Consents.FirstOrDefault(a =>
                                                    a.ConsentType == SOLVORO.Mobile.Core.DataServices.DTO.ConsentType.Email);
                                            // The same pattern repeats for push and SMS: a setting
                                            // changes only when its type is present.
                                            if (consentEmail != null)
                                            {
                                                Settings.ConsentEmail = consentEmail.IsConsented;
                                            }

                                            var consentPush =
                                                guestFromServer.Consents.FirstOrDefault(a =>
                                                    a.ConsentType == SOLVORO.Mobile.Core.DataServices.DTO.ConsentType.PushNotification);
                                            if (consentPush != null)
                                            {
                                                Settings.ConsentPush = consentPush.IsConsented;
                                            }

                                            var consentSms =
                                                guestFromServer.Consents.FirstOrDefault(a =>
                                                    a.ConsentType == SOLVORO.Mobile.Core.DataServices.DTO.ConsentType.SMS);
                                            if (consentSms != null)
                                            {
                                                Settings.ConsentSMS = consentSms.IsConsented;
                                            }
                                        }

                                        // Only active server activities are merged here. Local
                                        // activities that are missing or inactive on the server
                                        // are deleted after the guest is saved.
                                        var activities = guestFromServer.Activities.Where(a => a.IsActive);
                                        foreach (var activityDto in activities)
                                        {
                                            // Each activity is handled in its own try block. A
                                            // failed download or lookup skips only that activity,
                                            // and the error is tracked.
                                            try
                                            {
                                                // Activities are matched by ExternalReference only,
                                                // and the first stored activity with that reference
                                                // is the one updated.
                                                var localActivity =
                                                    guestFromLocal.Activities.FirstOrDefault(a =>
                                                        a.ExternalReference == activityDto.ExternalReference);

                                                if (localActivity != null)
                                                {
                                                    // Check activity is active
                                                    if (activityDto.IsActive)
                                                    {
                                                        // Debug.WriteLine calls are compiled only when the
                                                        // DEBUG symbol is defined, so this trace does not
                                                        // appear in release builds and changes no data.
                                                        System.Diagnostics.Debug.WriteLine($"Guest/GetByExternalReference - {activityDto.ExternalReference} - isActive - updating");

                                                        // The culture is stamped with the current language
                                                        // because the text below comes from that language's
                                                        // translation when one exists.
                                                        localActivity.Culture = Settings.LanguageCode;
                                                        // A null server date becomes DateTime.MinValue here.
                                                        // The activity's own date does not decide anything;
                                                        // a matched activity is overwritten whenever the
                                                        // guest merge runs.
                                                        localActivity.LastUpdatedDate = activityDto.LastUpdatedDate.GetValueOrDefault();

                                                        // Start and end are copied as sent. The reminder
                                                        // step at the end reads StartDate and
                                                        // ReminderNotificationInMinutes from these stored
                                                        // fields.
                                                        localActivity.StartDate = activityDto.StartDate;
                                                        localActivity.EndDate = activityDto.EndDate;
                                                        localActivity.Timezone = activityDto.Timezone;
                                                        // Capacity and the restricted-capacity flag further
                                                        // down are copied separately, so both must be kept
                                                        // in step when either changes.
                                                        localActivity.Capacity = activityDto.Capacity;

                                                        localActivity.HostName = activityDto.HostName;
                                                        localActivity.Location = activityDto.Location;
                                                        // The location reference is copied so the stored
                                                        // location name can replace the server's location
                                                        // text further down.
                                                        localActivity.LocationExternalReference = activityDto.LocationExternalReference;

                                                        localActivity.IsPublic = activityDto.IsPublic;
                                                        localActivity.ActivityType = activityDto.ActivityType;

                                                        localActivity.ExternalSystemReference = activityDto.ExternalSystemReference;
                                                        localActivity.ActivityTimeType = activityDto.ActivityTimeType;
                                                        localActivity.IsRestrictedCapacity = activityDto.IsRestrictedCapacity;
                                                        localActivity.CheckinMode = activityDto.CheckinMode;
                                                        localActivity.IsHost = activityDto.IsHost;
                                                        localActivity.ShowDirectionType = activityDto.ShowDirectionType;

                                                        // RSVP dates, mode and status are copied whole, so a
                                                        // null date from the server clears the stored one.
                                                        localActivity.RsvpAcceptDate = activityDto.RsvpAcceptDate;
                                                        localActivity.RsvpRejectDate = activityDto.RsvpRejectDate;
                                                        localActivity.RsvpMode = activityDto.RsvpMode;
                                                        localActivity.RsvpStatus = activityDto.RsvpStatus;
                                                        localActivity.ShowEndTime = activityDto.ShowEndTime;
                                                        // This value is copied on every merge of the
                                                        // activity. The reminder step at the end uses it to
                                                        // decide whether to schedule a reminder and when.
                                                        localActivity.ReminderNotificationInMinutes = activityDto.ReminderNotificationInMinutes;

                                                        #region Get Translation

                                                        // The translation for the current language is
                                                        // preferred. Otherwise the first translation is
                                                        // used. When there are none, the stored text is left
                                                        // as it was.
                                                        var activityTranslationDto =
                                                            activityDto.Translations.FirstOrDefault(a =>
                                                                a.Culture == Settings.LanguageCode) ??
                                                            activityDto?.Translations?.FirstOrDefault();

                                                        // Name, description, image and texts all come from
                                                        // the one chosen translation, so they stay in one
                                                        // language together.
                                                        if (activityTranslationDto != null)
                                                        {
                                                            localActivity.Name = activityTranslationDto.Name;
                                                            localActivity.Description = activityTranslationDto.Description;
                                                            localActivity.ImageUrl = activityTranslationDto.ImageUrl;

                                                            // The reminder step at the end checks ReminderText.
                                                            // An empty text in the chosen translation means no
                                                            // reminder is scheduled for this activity.
                                                            localActivity.ReminderText = activityTranslationDto.ReminderText;
                                                            localActivity.RsvpConfirmationMessage = activityTranslationDto.RsvpConfirmationMessage;
                                                            localActivity.Disclaimer = activityTranslationDto.Disclaimer;
                                                            localActivity.Clothing = activityTranslationDto.Clothing;

                                                            // The image is downloaded here whenever the activity
                                                            // is updated. The pass over all stored activities
                                                            // later in this method downloads it again.
                                                            if (localActivity.ImageUrl != null && !string.IsNullOrEmpty(localActivity.ImageUrl))
                                                            {
                                                                // Activity images go into an "activity" folder under
                                                                // the documents path. Only the file name is stored,
                                                                // so the full path must be rebuilt from the
                                                                // documents path when the image is read.
                                                                var localImagePath = Path.Combine(documentsPath, "activity");
                                                                // Directory.CreateDirectory does not fail when the
                                                                // folder already exists. The check only avoids an
                                                                // extra call.
                                                                if (!Directory.Exists(localImagePath))
                                                                {
                                                                    Directory.CreateDirectory(localImagePath);
                                                                }
                                                                // Images are stored under the file name taken from
                                                                // the URL. Two activities whose URLs end in the same
                                                                // name share one local file, and the later download
                                                                // replaces the earlier one.
                                                                var fileName = PathHelpers.GetFileNameFromUrl(localActivity.ImageUrl);
                                                                localImagePath = Path.Combine(localImagePath, fileName);

                                                                await SaveRemoteFileToLocal(localActivity.ImageUrl, localImagePath);

                                                                localActivity.LocalImagePath = fileName;
                                                            }

                                                        }
                                                        #endregion

                                                        // A non-empty name from the stored location replaces
                                                        // the location text sent by the server.
                                                        if (!string.IsNullOrEmpty(localActivity.LocationExternalReference))
                                                        {
                                                            // The lookup reads locations stored on the device,
                                                            // not the server. A location missing on the device,
                                                            // or one with an empty name, leaves the server's
                                                            // location text in place.
                                                            var location = await _locationRespository.GetByExternalReferenceAsync(localActivity.LocationExternalReference);

                                                            if (location != null && !string.IsNullOrEmpty(location.Name))
                                                            {
                                                                localActivity.Location = location.Name;
                                                            }
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // Check activity is active
                                                    if (activityDto.IsActive)
                                                    {
                                                        System.Diagnostics.Debug.WriteLine($"Guest/GetByExternalReference - {activityDto.ExternalReference} - isActive - creating");

                                                        // CreatedDate is set only for activities created
                                                        // here. Updated activities keep their first creation
                                                        // date.
                                                        var activity = new Activity
                                                        {
                                                            CreatedDate = DateTime.UtcNow,
                                                            Culture = Settings.LanguageCode,
                                                            ExternalReference = activityDto.ExternalReference,
                                                            LastUpdatedDate = activityDto.LastUpdatedDate ?? DateTime.UtcNow,
                                                        };

                                                        activity.Culture = Settings.LanguageCode;
                                                        activity.LastUpdatedDate = activityDto.LastUpdatedDate.GetValueOrDefault();
                                                        // The same server fields are copied as in the update
                                                        // branch above. A field added to one list needs
                                                        // adding to the other, or new and updated activities
                                                        // will differ.
                                                        activity.StartDate = activityDto.StartDate;
                                                        activity.EndDate = activityDto.EndDate;
                                                        activity.Capacity = activityDto.Capacity;
                                                        activity.HostName = activityDto.HostName;
                                                        activity.Location = activityDto.Location;
                                                        activity.LocationExternalReference = activityDto.LocationExternalReference;
                                                        activity.IsPublic = activityDto.IsPublic;
                                                        activity.ActivityType = activityDto.ActivityType;
                                                        activity.Timezone = activityDto.Timezone;
                                                        activity.IsHost = activityDto.IsHost;

                                                        activity.ExternalSystemReference = activityDto.ExternalSystemReference;
                                                        activity.ActivityTimeType = activityDto.ActivityTimeType;
                                                        activity.IsRestrictedCapacity = activityDto.IsRestrictedCapacity;
                                                        activity.CheckinMode = activityDto.CheckinMode;
                                                        activity.ShowDirectionType = activityDto.ShowDirectionType;

                                                        activity.RsvpAcceptDate = activityDto.RsvpAcceptDate;
                                                        activity.RsvpRejectDate = activityDto.RsvpRejectDate;
                                                        activity.RsvpMode = activityDto.RsvpMode;
                                                        activity.RsvpStatus = activityDto.RsvpStatus;
                                                        activity.ShowEndTime = activityDto.ShowEndTime;
                                                        activity.ReminderNotificationInMinutes = activityDto.ReminderNotificationInMinutes;

                                                        // The location is resolved here before the
                                                        // translation is applied, the reverse of the update
                                                        // branch. The translation sets no location field, so
                                                        // the result is the same.
                                                        if (!string.IsNullOrEmpty(activity.LocationExternalReference))
                                                        {
                                                            var location = await _locationRespository.GetByExternalReferenceAsync(activity.LocationExternalReference);

                                                            if (location != null && !string.IsNullOrEmpty(location.Name))
                                                            {
                                                                activity.Location = location.Name;
                                                            }
                                                        }

                                                        #region Get Translation

                                                        // The same rule picks the translation as for a
                                                        // stored activity: the current language first, then
                                                        // the first translation in the list.
                                                        var activityTranslationDto =
                                                            activityDto.Translations.FirstOrDefault(a =>
                                                                a.Culture == Settings.LanguageCode) ??
                                                            activityDto?.Translations?.FirstOrDefault();

                                                        if (activityTranslationDto != null)
                                                        {
                                                            activity.Name = activityTranslationDto.Name;
                                                            activity.Description = activityTranslationDto.Description;
                                                            activity.ImageUrl = activityTranslationDto.ImageUrl;

                                                            activity.ReminderText = activityTranslationDto.ReminderText;
                                                            activity.RsvpConfirmationMessage = activityTranslationDto.RsvpConfirmationMessage;
                                                            activity.Disclaimer = activityTranslationDto.Disclaimer;
                                                            activity.Clothing = activityTranslationDto.Clothing;

                                                            if (activity.ImageUrl != null && !string.IsNullOrEmpty(activity.ImageUrl))
                                                            {
                                                                // Image handling matches the update branch: the same
                                                                // "activity" folder, a file named after the URL, and
                                                                // only the file name stored.
                                                                var localImagePath = Path.Combine(documentsPath, "activity");
                                                                if (!Directory.Exists(localImagePath))
                                                                {
                                                                    Directory.CreateDirectory(localImagePath);
                                                                }

                                                                var fileName = PathHelpers.GetFileNameFromUrl(activity.ImageUrl);
                                                                localImagePath = Path.Combine(localImagePath, fileName);

                                                                // If this download throws, the per-activity catch
                                                                // takes over before the Add below, so this activity
                                                                // is left off the guest on this refresh.
                                                                await SaveRemoteFileToLocal(activity.ImageUrl, localImagePath);

                                                                activity.LocalImagePath = fileName;
                                                            }

                                                        }
                                                        #endregion

                                                        // The new activity is only added to the in-memory
                                                        // guest. It is written to the database when the
                                                        // guest is saved further down.
                                                        guestFromLocal.Activities.Add(activity);
                                                    }
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                // Errors are tracked and the loop moves on, so the
                                                // guest is still saved with the other activities. A
                                                // failed activity is tried again on a later merge
                                                // only if the guest's date moves forward again.
                                                CrashHelper.TrackError(ex);
                                            }
                                        }

                                        // Only active server arrangements are merged. Arrangements
                                        // missing or inactive on the server are deleted after the
                                        // guest has been saved and read back.
                                        var travelArrangements = guestFromServer.TravelArrangements.Where(a => a.IsActive);
                                        foreach (var newTravel in travelArrangements)
                                        {
                                            // The first stored arrangement with the same
                                            // ExternalReference is the one updated.
                                            var localTravel =
                                                guestFromLocal.TravelArrangements.FirstOrDefault(a =>
                                                    a.ExternalReference == newTravel.ExternalReference);

                                            // The arrangement is mapped before the branch because
                                            // the same object is either copied field by field into
                                            // the stored row or added as a new one.
                                            var convertedTravelArrangement = _mapper.Map<TravelArrangement>(newTravel);

                                            if (localTravel != null)
                                            {
                                                // A MinValue date means the server copy had no
                                                // usable date, and it is then always applied.
                                                // Otherwise it is applied only when strictly newer.
                                                if (convertedTravelArrangement.LastUpdatedDate == DateTime.MinValue || convertedTravelArrangement.LastUpdatedDate > localTravel.LastUpdatedDate)
                                                {
                                                    // Fields are copied from the mapped object rather
                                                    // than from the DTO, so any conversion the mapper
                                                    // applies also applies to updates. A null sent by
                                                    // the server replaces the stored value.
                                                    localTravel.ActualArrivalTime = convertedTravelArrangement.ActualArrivalTime;
                                                    localTravel.ActualDepartureTime = convertedTravelArrangement.ActualDepartureTime;
                                                    localTravel.ArrivalInstructions = convertedTravelArrangement.ArrivalInstructions;
                                                    localTravel.ArrivalStationCode = convertedTravelArrangement.ArrivalStationCode;
                                                    localTravel.ArrivalStationDescription =
                                                        convertedTravelArrangement.ArrivalStationDescription;

                                                    localTravel.ArrivalTime = convertedTravelArrangement.ArrivalTime;
                                                    localTravel.ArrivalTimezone = convertedTravelArrangement.ArrivalTimezone;

                                                    // Booking and confirmation references are
                                                    // overwritten as well, so a null from the server
                                                    // clears them on the device.
                                                    localTravel.BookingReference = convertedTravelArrangement.BookingReference;
                                                    localTravel.ConfirmationReference = convertedTravelArrangement.ConfirmationReference;

                                                    localTravel.Carrier = convertedTravelArrangement.Carrier;
                                                    localTravel.CarrierCode = convertedTravelArrangement.CarrierCode;

                                                    localTravel.DepartureInstructions = convertedTravelArrangement.DepartureInstructions;
                                                    localTravel.DepartureStationCode = convertedTravelArrangement.DepartureStationCode;
                                                    localTravel.DepartureStationDescription =
                                                        convertedTravelArrangement.DepartureStationDescription;

                                                    localTravel.DepartureTime = convertedTravelArrangement.DepartureTime;
                                                    localTravel.DepartureTimezone = convertedTravelArrangement.DepartureTimezone;

                                                    localTravel.EstimatedDepartureTime = convertedTravelArrangement.EstimatedDepartureTime;
                                                    localTravel.EstimatedTravelDuration = convertedTravelArrangement.EstimatedTravelDuration;
                                                    localTravel.FlightAwareExternalReference = convertedTravelArrangement.FlightAwareExternalReference;
                                                    localTravel.EstimatedTravelDuration = convertedTravelArrangement.EstimatedTravelDuration;
                                                    localTravel.GuestExternalReference = guestReference;
                                                    localTravel.LeadPassengers = convertedTravelArrangement.LeadPassengers;
                                                    localTravel.SelectedGuests = convertedTravelArrangement.SelectedGuests;
                                                    localTravel.SeatNumber = convertedTravelArrangement.SeatNumber;
                                                    localTravel.Route = convertedTravelArrangement.Route;
                                                    localTravel.VehicleDescription = convertedTravelArrangement.VehicleDescription;
                                                    localTravel.TravelType = convertedTravelArrangement.TravelType;
                                                    localTravel.Quantity = convertedTravelArrangement.Quantity;

                                                    localTravel.GuestExternalReference = convertedTravelArrangement.GuestExternalReference;
                                                    localTravel.TravelArrangementClass = convertedTravelArrangement.TravelArrangementClass;
                                                    localTravel.ArrivalTerminal = convertedTravelArrangement.ArrivalTerminal;
                                                    localTravel.DepartureTerminal = convertedTravelArrangement.DepartureTerminal;
                                                    localTravel.ArrivalGate = convertedTravelArrangement.ArrivalGate;
                                                    localTravel.DepartureGate = convertedTravelArrangement.DepartureGate;
                                                    localTravel.BaggageClaim = convertedTravelArrangement.BaggageClaim;
                                                    localTravel.TravelArrangementStatus = convertedTravelArrangement.TravelArrangementStatus;
                                                    localTravel.IsProvisional = convertedTravelArrangement.IsProvisional;
                                                    localTravel.IsCancelled = convertedTravelArrangement.IsCancelled;
                                                    localTravel.TravelArrangementClassType = convertedTravelArrangement.TravelArrangementClassType;
                                                    localTravel.CheckIn = convertedTravelArrangement.CheckIn;
                                                    localTravel.ParentExternalReference = convertedTravelArrangement.ParentExternalReference;
                                                    localTravel.CorrelationReference = convertedTravelArrangement.CorrelationReference;
                                                    localTravel.BookingReferenceUri = convertedTravelArrangement.BookingReferenceUri;
                                                    localTravel.ContactName = convertedTravelArrangement.ContactName;
                                                    localTravel.ContactNumber = convertedTravelArrangement.ContactNumber;

                                                    // When an issued ticket has a file, that file is
                                                    // downloaded. When there is no issued ticket, the
                                                    // stored path is cleared. An issued ticket with an
                                                    // empty URI leaves the stored path unchanged.
                                                    if (newTravel.IssuedTicket != null)
                                                    {
                                                        if (!string.IsNullOrEmpty(newTravel.IssuedTicket.UploadedFileUri))
                                                        {
                                                            // Issued tickets go into a "travelarrangement"
                                                            // folder under the documents path. The arrangement
                                                            // keeps only the file name.
                                                            var localTicketPath = Path.Combine(documentsPath, "travelarrangement");
                                                            if (!Directory.Exists(localTicketPath))
                                                            {
                                                                Directory.CreateDirectory(localTicketPath);
                                                            }

                                                            var fileName = PathHelpers.GetFileNameFromUrl(newTravel.IssuedTicket.UploadedFileUri);
                                                            localTicketPath = Path.Combine(localTicketPath, fileName);

                                                            // The ticket is downloaded again each time this
                                                            // arrangement is updated, whether or not its URI
                                                            // changed.
                                                            await SaveRemoteFileToLocal(newTravel.IssuedTicket.UploadedFileUri, localTicketPath);

                                                            localTravel.LocalTicketDocumentPath = fileName;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // If no issued ticket - set properties to null
                                                        localTravel.LocalTicketDocumentPath = null;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // New arrangements are tied to the guest reference
                                                // passed in. The new-guest path below uses
                                                // Settings.GuestReference instead.
                                                convertedTravelArrangement.GuestExternalReference = guestReference;

                                                // The ticket handling matches the update branch,
                                                // except that an arrangement with no issued ticket
                                                // keeps whatever path the mapping gave it.
                                                if (newTravel.IssuedTicket != null)
                                                {
                                                    if (!string.IsNullOrEmpty(newTravel.IssuedTicket.UploadedFileUri))
                                                    {
                                                        var localTicketPath = Path.Combine(documentsPath, "travelarrangement");
                                                        if (!Directory.Exists(localTicketPath))
                                                        {
                                                            Directory.CreateDirectory(localTicketPath);
                                                        }

                                                        var fileName = PathHelpers.GetFileNameFromUrl(newTravel.IssuedTicket.UploadedFileUri);
                                                        localTicketPath = Path.Combine(localTicketPath, fileName);

                                                        await SaveRemoteFileToLocal(newTravel.IssuedTicket.UploadedFileUri, localTicketPath);

                                                        convertedTravelArrangement.LocalTicketDocumentPath = fileName;
                                                    }
                                                }

                                                // Like new activities, the arrangement is added only
                                                // in memory and reaches the database when the guest
                                                // is saved.
                                                guestFromLocal.TravelArrangements.Add(convertedTravelArrangement);
                                            }
                                        }

                                        // Accommodation follows the same pattern as travel: active
                                        // server items only, matched by ExternalReference, updated
                                        // or added, and removed after the save.
                                        var accommodations = guestFromServer.AccommodationArrangements.Where(a => a.IsActive);
                                        foreach (var newAccom in accommodations)
                                        {
                                            var localAccom =
                                                guestFromLocal.AccommodationArrangements.FirstOrDefault(a =>
                                                    a.ExternalReference == newAccom.ExternalReference);

                                            var convertedAccommodationArrangement =
                                                _mapper.Map<AccommodationArrangement>(newAccom);

                                            // The mapped copy is used as the source on update and
                                            // added as is when the accommodation is new.
                                            if (localAccom != null)
                                            {
                                                // A stored accommodation is overwritten only when
                                                // the server copy is strictly newer. An equal date
                                                // leaves it as stored.
                                                if (newAccom.LastUpdatedDate > localAccom.LastUpdatedDate)
                                                {
                                                    // Only the fields listed here are copied onto a
                                                    // stored accommodation. Its other stored fields keep
                                                    // their values.
                                                    localAccom.RoomType = convertedAccommodationArrangement.RoomType;
                                                    localAccom.Timezone = convertedAccommodationArrangement.Timezone;
                                                    localAccom.BookingReference = convertedAccommodationArrangement.BookingReference;
                                                    localAccom.LocationExtRef = convertedAccommodationArrangement.LocationExtRef;
                                                    localAccom.Name = convertedAccommodationArrangement.Name;
                                                    localAccom.RoomTypeName = convertedAccommodationArrangement.RoomTypeName;
                                                    localAccom.DepartureTime = convertedAccommodationArrangement.DepartureTime;
                                                    localAccom.ArrivalTime = convertedAccommodationArrangement.ArrivalTime;
                                                    localAccom.AccommodationType = convertedAccommodationArrangement.AccommodationType;
                                                    localAccom.SelectedGuests = convertedAccommodationArrangement.SelectedGuests;
                                                }
                                            }
                                            else
                                            {
                                                //Add brand new accommodation
                                                guestFromLocal.AccommodationArrangements.Add(
                                                    convertedAccommodationArrangement);
                                            }
                                        }

                                        // Special requirements are mapped onto the stored object
                                        // on update, so every mapped field is written, not a
                                        // chosen list.
                                        var specialRequirements = guestFromServer.SpecialRequirements.Where(a => a.IsActive);
                                        foreach (var newReq in specialRequirements)
                                        {
                                            var localReq =
                                                guestFromLocal.SpecialRequirements.FirstOrDefault(a =>
                                                    a.ExternalReference == newReq.ExternalReference);

                                            // The converted copy is used only when the requirement
                                            // is new. On update, the DTO is mapped straight onto
                                            // the stored one.
                                            var convertedSpecialRequirement =
                                                _mapper.Map<SpecialRequirement>(newReq);

                                            if (localReq != null)
                                            {
                                                // A stored requirement is overwritten only when the
                                                // server date is strictly newer. An equal date keeps
                                                // the stored copy.
                                                if (newReq.LastUpdatedDate > localReq.LastUpdatedDate)
                                                {
                                                    // Mapping onto localReq updates the stored object in
                                                    // place, so no second copy is added to the guest's
                                                    // list.
                                                    _mapper.Map(newReq, localReq);
                                                }
                                            }
                                            else
                                            {
                                                //Add brand new special requirement
                                                guestFromLocal.SpecialRequirements.Add(convertedSpecialRequirement);
                                            }
                                        }

                                        // Travel requirements come from the event, not the guest.
                                        // A match is mapped over on every merge with no date
                                        // check.
                                        foreach (var newTravelReq in guestFromServer.Event.TravelRequirements.Where(a => a.IsActive))
                                        {
                                            // As elsewhere, the first stored requirement with the
                                            // same reference is the one updated.
                                            var localTravelReq = guestFromLocal.TravelRequirements.FirstOrDefault(a => a.ExternalReference == newTravelReq.ExternalReference);

                                            if (localTravelReq != null) _mapper.Map(newTravelReq, localTravelReq);
                                            else guestFromLocal.TravelRequirements.Add(_mapper.Map<TravelRequirement>(newTravelReq));
                                        }

                                        // Only active documents are mapped. Each one is mapped
                                        // again below to get a separate object for inserting or
                                        // copying.
                                        var guestDocuments = _mapper.Map<IList<GuestDocument>>(guestFromServer.Documents.Where(a => a.IsActive));
                                        var documentsPath2 =
                                            Xamarin.Forms.DependencyService.Get<IPathService>().GetDocumentsPath();

                                        // The loop reads the mapped GuestDocument list, so the
                                        // date compared below is the entity's date after mapping.
                                        foreach (var newDoc in guestDocuments)
                                        {
                                            var localDocument = guestFromLocal.GuestDocuments.FirstOrDefault(a =>
                                                a.ExternalReference == newDoc.ExternalReference);

                                            var convertedGuestDocument = _mapper.Map<GuestDocument>(newDoc);

                                            // A stored document with the same reference is
                                            // updated. Otherwise the document is built and
                                            // downloaded as new.
                                            if (localDocument != null)
                                            {
                                                // Only a strictly newer date leads into the update.
                                                // An equal date leaves the document untouched, even
                                                // if its local file was never recorded.
                                                if (newDoc.LastUpdatedDate > localDocument.LastUpdatedDate)
                                                {
                                                    localDocument.Culture = convertedGuestDocument.Culture;
                                                    localDocument.LastUpdatedDate = convertedGuestDocument.LastUpdatedDate;

                                                    // The file is downloaded again only when the server
                                                    // URI changed or no local file was ever recorded. A
                                                    // newer date alone updates only the culture and the
                                                    // date.
                                                    if (convertedGuestDocument.UploadedFileUri != localDocument.UploadedFileUri ||
                                                        string.IsNullOrWhiteSpace(localDocument.LocalFilePath))
                                                    {
                                                        // The URI is stored before the download. If the
                                                        // download throws, the whole method ends in the
                                                        // outer wrap before the guest is saved, so this
                                                        // change is not kept.
                                                        localDocument.UploadedFileUri = convertedGuestDocument.UploadedFileUri;

                                                        var localPath = Path.Combine(documentsPath2, "documents");
                                                        if (!Directory.Exists(localPath)) Directory.CreateDirectory(localPath);

                                                        // The file name comes from the URL. A new URL ending
                                                        // in the same name overwrites the earlier file.
                                                        var fileName = PathHelpers.GetFileNameFromUrl(localDocument.UploadedFileUri);
                                                        localPath = Path.Combine(localPath, fileName);

                                                        await SaveRemoteFileToLocal(localDocument.UploadedFileUri, localPath);

                                                        // Only the file name is stored, matching how
                                                        // activity images and tickets are recorded.
                                                        localDocument.LocalFilePath = fileName;

                                                        // Generate preview image from file
                                                        if (string.IsNullOrWhiteSpace(localDocument.LocalThumbnailPath) && IsPdf(localPath))
                                                        {
                                                            // A thumbnail is made only when none is recorded and
                                                            // the file is a PDF, so a document whose file was
                                                            // replaced keeps its earlier thumbnail.
                                                            var pdfViewer = new SfPdfViewer();
                                                            // The await using statement disposes the file stream
                                                            // when this block ends, after the thumbnail has been
                                                            // written.
                                                            await using var docStream = File.OpenRead(localPath);

                                                            pdfViewer.LoadDocument(docStream);

                                                            // This renders the first page at half scale; only a
                                                            // PDF gets a thumbnail.
                                                            var exportImageStream = await pdfViewer.ExportAsImageAsync(0, 0.5f);

                                                            // The thumbnail sits next to the file with a .png
                                                            // extension. For example, "documents/guide.pdf"
                                                            // gives "documents/guide.png".
                                                            var thumbnailFileName = Path.ChangeExtension(localPath, ".png");

                                                            // The image stream is written before it is disposed,
                                                            // so the dispose must stay after the save.
                                                            await SaveFileStream(thumbnailFileName, exportImageStream);
                                                            await exportImageStream.DisposeAsync();

                                                            // Only the thumbnail's file name is stored, with no
                                                            // folder, like the document itself.
                                                            localDocument.LocalThumbnailPath = Path.GetFileName(thumbnailFileName);
                                                        }
                                                        // End - Generate preview image from file
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // The new document takes the current language and
                                                // this event user, so it is listed under the
                                                // device's current event.
                                                convertedGuestDocument.Culture = Settings.LanguageCode;
                                                convertedGuestDocument.LastUpdatedDate = convertedGuestDocument.LastUpdatedDate;
                                                // CreatedDate is the device's UTC time, not a value
                                                // from the server.
                                                convertedGuestDocument.CreatedDate = DateTime.UtcNow;
                                                convertedGuestDocument.EventUserId = Settings.LocalEventUserId;

                                                var localPath = Path.Combine(documentsPath2, "documents");
                                                if (!Directory.Exists(localPath)) Directory.CreateDirectory(localPath);

                                                var fileName = PathHelpers.GetFileNameFromUrl(convertedGuestDocument.UploadedFileUri);
                                                localPath = Path.Combine(localPath, fileName);

                                                // A new document's file is downloaded without first
                                                // checking its URI, unlike tickets and travel
                                                // tickets.
                                                await SaveRemoteFileToLocal(convertedGuestDocument.UploadedFileUri, localPath);

                                                convertedGuestDocument.LocalFilePath = fileName;

                                                // Generate preview image from file
                                                if (string.IsNullOrWhiteSpace(convertedGuestDocument.LocalThumbnailPath) && IsPdf(localPath))
                                                {
                                                    // The thumbnail steps are the same as for an updated
                                                    // document. Here the thumbnail path is empty unless
                                                    // the mapping filled it, so every new PDF gets one.
                                                    var pdfViewer = new SfPdfViewer();
                                                    await using var docStream = File.OpenRead(localPath);

                                                    pdfViewer.LoadDocument(docStream);

                                                    var exportImageStream = await pdfViewer.ExportAsImageAsync(0, 0.5f);

                                                    var thumbnailFileName = Path.ChangeExtension(localPath, ".png");

                                                    // The thumbnail is saved next to the downloaded file
                                                    // in the "documents" folder.
                                                    await SaveFileStream(thumbnailFileName, exportImageStream);
                                                    await exportImageStream.DisposeAsync();

                                                    convertedGuestDocument.LocalThumbnailPath = Path.GetFileName(thumbnailFileName);
                                                }
                                                // End - Generate preview image from file

                                                guestFromLocal.GuestDocuments.Add(convertedGuestDocument);
                                            }
                                        }

                                        // Update recurring surveys
                                        var recurringSurveys = _mapper.Map<IList<RecurringSurvey>>(guestFromServer.Event.RecurringSurveys.Where(a => a.Survey.IsActive));

                                        // Surveys come from the event, and only those whose survey
                                        // is active are mapped. Unlike the guest's own items, each
                                        // one is saved straight away through its own repository.
                                        foreach (var recurringSurvey in recurringSurveys)
                                        {
                                            var localRecurringSurvey =
                                                await _recurringSurveyRespository
                                                    .GetByExternalReferenceAsync(recurringSurvey.ExternalReference);

                                            if (localRecurringSurvey != null)
                                            {
                                                // A stored survey is overwritten when it belongs to
                                                // a different event user or the server copy is
                                                // newer.
                                                if (Settings.LocalEventUserId != localRecurringSurvey.EventUserId ||
                                                    recurringSurvey.LastUpdatedDate >
                                                    localRecurringSurvey.LastUpdatedDate)
                                                {
                                                    // Only schedule, type, frequency and survey content
                                                    // are copied. Other stored fields of the survey keep
                                                    // their values.
                                                    localRecurringSurvey.StartDate = recurringSurvey.StartDate;
                                                    localRecurringSurvey.EndDate = recurringSurvey.EndDate;
                                                    localRecurringSurvey.Type = recurringSurvey.Type;
                                                    // The survey's own date is copied, so it becomes the
                                                    // stored date the next refresh compares against.
                                                    localRecurringSurvey.LastUpdatedDate =
                                                        recurringSurvey.LastUpdatedDate;
                                                    localRecurringSurvey.Frequency = recurringSurvey.Frequency;

                                                    // A null survey on the server copy leaves the stored
                                                    // survey content as it was, while the schedule is
                                                    // still updated.
                                                    if (recurringSurvey.Survey != null)
                                                    {
                                                        localRecurringSurvey.Survey.AvailableFromDate =
                                                            recurringSurvey.Survey.AvailableFromDate;
                                                        localRecurringSurvey.Survey.ExpiryDate =
                                                            recurringSurvey.Survey.ExpiryDate;
                                                        localRecurringSurvey.Survey.Questions =
                                                            recurringSurvey.Survey.Questions;
                                                        localRecurringSurvey.Survey.Instructions =
                                                            recurringSurvey.Survey.Instructions;
                                                        localRecurringSurvey.Survey.ThankYouMessage =
                                                            recurringSurvey.Survey.ThankYouMessage;
                                                        localRecurringSurvey.Survey.LastUpdatedDate =
                                                            recurringSurvey.Survey.LastUpdatedDate;
                                                        localRecurringSurvey.Survey.Questions =
                                                            recurringSurvey.Survey.Questions;
                                                    }

                                                    // Each survey is saved at once, before the guest
                                                    // save, so saved surveys stay even if a later step
                                                    // in this refresh throws.
                                                    await _recurringSurveyRespository.SaveAsync(localRecurringSurvey);
                                                }
                                            }
                                            else
                                            {
                                                // A survey not stored yet is saved just as the
                                                // mapper produced it.
                                                await _recurringSurveyRespository.SaveAsync(recurringSurvey);
                                            }
                                        }
                                        // End update recurring surveys

                                        foreach (var travelArrangement in guestFromLocal.TravelArrangements)
                                        {
                                            // The logo file is named by carrier code, so
                                            // arrangements with the same carrier share one file.
                                            if (!String.IsNullOrEmpty(travelArrangement.CarrierCode))
                                            {
                                                // For example, a carrier code of "XY" gives the file
                                                // "airline-XY.jpg" in the documents folder.
                                                var fileName = $"airline-{travelArrangement.CarrierCode}.jpg";
                                                var path = Path.Combine(documentsPath, fileName);
                                                var url = $"https://assets.example/common/airlines/logos/{travelArrangement.CarrierCode}.jpg";
                                                // The logo pass covers every arrangement on the
                                                // guest, not just the changed ones, so logos are
                                                // fetched again on each merge.
                                                await SaveRemoteFileToLocal(url, path, false);
                                                travelArrangement.AirlineLogoPath = fileName;
                                            }
                                        }

                                        // On every merge, each stored activity has its location
                                        // name looked up again and its image downloaded again, not
                                        // just the activities that changed.
                                        foreach (var activity in guestFromLocal.Activities)
                                        {
                                            if (!string.IsNullOrEmpty(activity.LocationExternalReference))
                                            {
                                                // The location name is looked up in the device's
                                                // stored locations. A missing location or an empty
                                                // name keeps the current text.
                                                var location = await _locationRespository.GetByExternalReferenceAsync(activity.LocationExternalReference);

                                                if (location != null && !string.IsNullOrEmpty(location.Name))
                                                {
                                                    activity.Location = location.Name;
                                                }
                                            }

                                            // A stored activity with no image URL keeps its
                                            // existing LocalImagePath.
                                            if (activity.ImageUrl != null && !string.IsNullOrEmpty(activity.ImageUrl))
                                            {
                                                var localImagePath = Path.Combine(documentsPath, "activity");

                                                if (!Directory.Exists(localImagePath))
                                                {
                                                    Directory.CreateDirectory(localImagePath);
                                                }

                                                // The file name is taken from the URL, the same as
                                                // when the activity was created or updated, so the
                                                // same file is overwritten.
                                                var fileName = PathHelpers.GetFileNameFromUrl(activity.ImageUrl);
                                                localImagePath = Path.Combine(localImagePath, fileName);

                                                await SaveRemoteFileToLocal(activity.ImageUrl, localImagePath);

                                                activity.LocalImagePath = fileName;
                                            }
                                        }

                                        // Add Tickets
                                        if (guestFromServer?.Tickets != null)
                                        {
                                            // Tickets sync only when the server sends a ticket
                                            // list. A null list leaves the collection alone here,
                                            // but the removal below then deletes every stored
                                            // ticket.
                                            if (guestFromLocal.Tickets == null)
                                            {
                                                // A null ticket collection is replaced with an empty
                                                // list so the new tickets below can be added.
                                                guestFromLocal.Tickets = new List<Ticket>();
                                            }

                                            // Tickets share the "documents" folder with guest
                                            // documents. A ticket and a document whose URLs end in
                                            // the same name use the same file.
                                            var folder = Path.Combine(documentsPath2, "documents");

                                            foreach (var ticket in guestFromServer.Tickets)
                                            {
                                                // Tickets are matched by ExternalReference and,
                                                // unlike the other items, are not filtered by any
                                                // active flag.
                                                var localTicket = guestFromLocal?.Tickets?.FirstOrDefault(a =>
                                                    a.ExternalReference == ticket.ExternalReference);

                                                // An unknown ticket is mapped and added. The fields
                                                // below are then copied onto both new and existing
                                                // tickets.
                                                if (localTicket == null)
                                                {
                                                    // EventUserId is set only on tickets created here.
                                                    // Existing tickets keep the one they had.
                                                    localTicket = _mapper.Map<Ticket>(ticket);
                                                    localTicket.EventUserId = Settings.LocalEventUserId;
                                                    guestFromLocal?.Tickets?.Add(localTicket);
                                                }

                                                // These fields are copied on every merge with no
                                                // date check, for new and existing tickets alike.
                                                localTicket.TicketNumber = ticket.TicketNumber;
                                                localTicket.SeatNumber = ticket.SeatNumber;
                                                localTicket.Row = ticket.Row;
                                                localTicket.FixtureNumber = ticket.FixtureNumber;
                                                localTicket.BarcodeData = ticket.BarcodeData;
                                                localTicket.BarcodeFormat = ticket.BarcodeFormat;
                                                localTicket.IsAvailableInWallet = ticket.IsAvailableInWallet;
                                                localTicket.IsShowBarcode = ticket.IsShowBarcode;
                                                // The stored URI is replaced even when it is empty,
                                                // and the check below then skips the file work.
                                                localTicket.UploadedFileUri = ticket.UploadedFileUri;

                                                // A ticket without a file keeps its earlier local
                                                // file and thumbnail paths.
                                                if (string.IsNullOrWhiteSpace(ticket.UploadedFileUri))
                                                {
                                                    continue;
                                                }

                                                // Copy uploaded PDF file url to local file on device
                                                if (string.IsNullOrWhiteSpace(localTicket.UploadedFileUri))
                                                {
                                                    continue;
                                                }

                                                // The folder is created only when a ticket actually
                                                // has a file to store.
                                                if (!Directory.Exists(folder))
                                                {
                                                    Directory.CreateDirectory(folder);
                                                }

                                                var fileName = PathHelpers.GetFileNameFromUrl(localTicket.UploadedFileUri);
                                                var localFileStreamPath = Path.Combine(folder, fileName);
                                                // The file is downloaded again on every merge while
                                                // the ticket has a URI.
                                                await SaveRemoteFileToLocal(ticket.UploadedFileUri, localFileStreamPath);
                                                // Only the file name is stored; the folder is
                                                // rebuilt from the documents path when the ticket is
                                                // opened.
                                                localTicket.LocalFilePath = fileName;

                                                // Generate preview image from file
                                                var pdfViewer = new SfPdfViewer();
                                                // Unlike documents, a ticket's thumbnail is rebuilt
                                                // on every merge.
                                                await using var docStream = File.OpenRead(localFileStreamPath);

                                                // The ticket file is loaded as a PDF with no IsPdf
                                                // check, unlike guest documents.
                                                pdfViewer.LoadDocument(docStream);

                                                var exportImageStream =
                                                    await pdfViewer.ExportAsImageAsync(0, 0.5f);

                                                // The viewer is unloaded right after the export,
                                                // before the image stream is used.
                                                pdfViewer?.Unload();

                                                // A null export leaves the earlier thumbnail path in
                                                // place.
                                                if (exportImageStream != null)
                                                {
                                                    // The stream is rewound so the whole image is
                                                    // written, not just what remains after the export
                                                    // position.
                                                    exportImageStream.Position = 0;

                                                    var thumbnailFileName =
                                                        Path.ChangeExtension(localFileStreamPath, ".png");

                                                    // The stream is saved first and disposed after, as
                                                    // for documents.
                                                    await SaveFileStream(thumbnailFileName, exportImageStream);
                                                    await exportImageStream.DisposeAsync();

                                                    localTicket.LocalThumbnailPath =
                                                        Path.GetFileName(thumbnailFileName);
                                                }
                                                // End - Generate preview image from file
                                            }
                                        }
                                        // End Add Tickets

                                        // Remove tickets no longer on the server
                                        var removedTickets = guestFromLocal.Tickets.Where(t =>
                                            guestFromServer.Tickets == null ||
                                            guestFromServer.Tickets.All(a => a.ExternalReference != t.ExternalReference)).ToList();

                                        // Tickets are deleted through the ticket repository, not
                                        // from the in-memory list, so the guest save below does
                                        // not depend on them.
                                        foreach (var removedTicket in removedTickets)
                                        {
                                            await _ticketRepository.DeleteAsync(removedTicket);
                                        }

                                        // Save guest to Guests DB
                                        await _repository.SaveAsync(guestFromLocal);

                                        // Remove activities no longer active on the server
                                        var oldActivities = new List<Activity>();
                                        // An activity is removed when the server no longer lists
                                        // it or marks it inactive.
                                        foreach (var activityOnDevice in guestFromLocal.Activities)
                                        {
                                            // The whole server list is searched here, not only its
                                            // active items, so an activity that is present but
                                            // inactive is handled by the IsActive test below.
                                            var serverActivity = guestFromServer.Activities.FirstOrDefault(a =>
                                                a.ExternalReference == activityOnDevice.ExternalReference);

                                            // A server activity with the same reference but
                                            // IsActive false is treated the same as a missing one.
                                            if (serverActivity == null || !serverActivity.IsActive)
                                            {
                                                oldActivities.Add(activityOnDevice);
                                            }
                                        }

                                        // Console output is for tracing only and changes no stored
                                        // data.
                                        Console.WriteLine($"oldActivities: {oldActivities.Count}");

                                        // The list is collected first and deleted afterwards, so
                                        // the scan above finishes before any row is removed.
                                        foreach (var oldActivity in oldActivities)
                                        {
                                            Console.WriteLine($"Deleting activity {oldActivity}");

                                            // The try covers only the cancel. A failing delete
                                            // still ends the method through the outer catch.
                                            try
                                            {
                                                // The reminder is cancelled before the row is
                                                // deleted, so a removed activity does not fire
                                                // later. A failure to cancel does not stop the
                                                // deletion.
                                                _notificationService.CancelLocalNotification(oldActivity.Id);
                                            }
                                            catch
                                            {
                                            }

                                            // The delete runs after the guest save, so the save
                                            // sees these activities and the repository then
                                            // removes them.
                                            await _activityRepository.DeleteAsync(oldActivity);
                                        }

                                        // The guest is re-read so the removals below and the
                                        // reminder scheduling work on what is actually stored
                                        // after the save and deletions.
                                        guestFromLocal = await _repository.GetByExternalReferenceAsync(guestFromLocal.ExternalReference);

                                        // Each list is materialised before deleting so the query
                                        // is not re-run while rows are being removed.
                                        var removedAccommodations = guestFromLocal.AccommodationArrangements
                                            .Where(a => !guestFromServer.AccommodationArrangements.Any(s =>
                                                s.IsActive && s.ExternalReference == a.ExternalReference))
                                            .ToList();

                                        // An accommodation is removed when no active server item
                                        // shares its reference, which covers items both missing
                                        // and inactive on the server.
                                        foreach (var removedAccommodation in removedAccommodations)
                                        {
                                            // Each kind of item has its own delete method on the
                                            // guest repository, and each delete is awaited before
                                            // the next.
                                            await _repository.DeleteAccommodationArrangementAsync(removedAccommodation);
                                        }

                                        // Arrangements use the same test: the active flag is
                                        // checked inside Any, so inactive server arrangements
                                        // count as removed.
                                        var removedTravelArrangements = guestFromLocal.TravelArrangements
                                            .Where(a => !guestFromServer.TravelArrangements.Any(s =>
                                                s.IsActive && s.ExternalReference == a.ExternalReference))
                                            .ToList();

                                        foreach (var removedTravelArrangement in removedTravelArrangements)
                                        {
                                            await _repository.DeleteTravelArrangementAsync(removedTravelArrangement);
                                        }

                                        // Special requirements follow the same rule against the
                                        // guest's server list.
                                        var removedSpecialRequirements = guestFromLocal.SpecialRequirements
                                            .Where(a => !guestFromServer.SpecialRequirements.Any(s =>
                                                s.IsActive && s.ExternalReference == a.ExternalReference))
                                            .ToList();

                                        foreach (var removedSpecialRequirement in removedSpecialRequirements)
                                        {
                                            await _repository.DeleteSpecialRequirementAsync(removedSpecialRequirement);
                                        }

                                        // Travel requirements are compared against the event's
                                        // list, not the guest's.
                                        var removedTravelRequirements = guestFromLocal.TravelRequirements
                                            .Where(a => !guestFromServer.Event.TravelRequirements.Any(s =>
                                                s.IsActive && s.ExternalReference == a.ExternalReference))
                                            .ToList();

                                        foreach (var removedTravelRequirement in removedTravelRequirements)
                                        {
                                            await _repository.DeleteTravelRequirementAsync(removedTravelRequirement);
                                        }

                                        // A document is kept only while the server lists it as
                                        // active under the same reference.
                                        var removedDocuments = guestFromLocal.GuestDocuments
                                            .Where(a => !guestFromServer.Documents.Any(s =>
                                                s.IsActive && s.ExternalReference == a.ExternalReference))
                                            .ToList();

                                        foreach (var removedDocument in removedDocuments)
                                        {
                                            // Documents are deleted through their own repository.
                                            // Nothing in this method deletes the downloaded files
                                            // or thumbnails.
                                            await _guestDocumentRepository.DeleteAsync(removedDocument);
                                        }
                                    }
                                }

                                // Connected itineraries are set up whether or not the merge ran,
                                // as long as the guest already existed.
                                await SetupConnectedItinerariesAsync(guestFromLocal, guestFromServer);
                            }
                            else
                            {
                                #region Deleted or Recently Activated

                                // If the server has no LastUpdatedDate, the current UTC time is
                                // used instead.
                                var newGuest = new Guest
                                {
                                    CreatedDate = DateTime.UtcNow,
                                    ExternalReference = guestFromServer.ExternalReference,
                                    FirstName = guestFromServer.FirstName,
                                    LastName = guestFromServer.LastName,
                                    // The profile page shows the stored e-mail
                                    Email = guestFromServer.Email,
                                    IsPrimaryGuest = guestFromServer.IsPrimaryGuest,
                                    LastUpdatedDate = (DateTime)(guestFromServer.LastUpdatedDate == null
                                        ? DateTime.UtcNow
                                        : guestFromServer.LastUpdatedDate),
                                    EventUserId = Settings.LocalEventUserId
                                };

                                // Consents are applied the same way as on the merge path: only the
                                // types the server sends change Settings.
                                if (guestFromServer.Consents != null)
                                {
                                    var consentEmail =
                                        guestFromServer.Consents.FirstOrDefault(a =>
                                            a.ConsentType == SOLVORO.Mobile.Core.DataServices.DTO.ConsentType.Email);
                                    if (consentEmail != null)
                                    {
                                        Settings.ConsentEmail = consentEmail.IsConsented;
                                    }

                                    var consentPush =
                                        guestFromServer.Consents.FirstOrDefault(a =>
                                            a.ConsentType == SOLVORO.Mobile.Core.DataServices.DTO.ConsentType.PushNotification);
                                    if (consentPush != null)
                                    {
                                        Settings.ConsentPush = consentPush.IsConsented;
                                    }

                                    var consentSms =
                                        guestFromServer.Consents.FirstOrDefault(a =>
                                            a.ConsentType == SOLVORO.Mobile.Core.DataServices.DTO.ConsentType.SMS);
                                    if (consentSms != null)
                                    {
                                        Settings.ConsentSMS = consentSms.IsConsented;
                                    }
                                }

                                // Only active items are copied onto a new guest, so nothing needs
                                // removing on this path.
                                newGuest.Activities = _mapper.Map<IList<Activity>>(
                                    guestFromServer.Activities.Where(a => a.IsActive).ToList());

                                // Mapped arrangements get their event user, guest reference and
                                // issued ticket file in the loop below.
                                newGuest.TravelArrangements = _mapper.Map<IList<TravelArrangement>>(
                                    guestFromServer.TravelArrangements.Where(a => a.IsActive));

                                var documentsPath =
                                    Xamarin.Forms.DependencyService.Get<IPathService>().GetDocumentsPath();

                                foreach (var travel in newGuest.TravelArrangements)
                                {
                                    // Each new arrangement is tied to the device's current event
                                    // user.
                                    travel.EventUserId = Settings.LocalEventUserId;
                                    // Arrangements on a new guest take their guest reference from
                                    // Settings, not from the reference passed in.
                                    travel.GuestExternalReference = Settings.GuestReference.ToString();

                                    // The server arrangement is found again by reference so its
                                    // issued ticket can be read.
                                    var serverTravelArrangement =
                                        guestFromServer.TravelArrangements.FirstOrDefault(a =>
                                            a.ExternalReference == travel.ExternalReference);

                                    if (serverTravelArrangement != null &&
                                        serverTravelArrangement.IssuedTicket != null)
                                    {
                                        // As on the merge path, an issued ticket with an empty URI
                                        // leaves the arrangement with no local ticket file.
                                        if (!string.IsNullOrEmpty(serverTravelArrangement.IssuedTicket
                                            .UploadedFileUri))
                                        {
                                            // Tickets go into the same "travelarrangement" folder
                                            // as on the merge path.
                                            var localTicketPath =
                                                Path.Combine(documentsPath, "travelarrangement");

                                            if (!Directory.Exists(localTicketPath))
                                            {
                                                Directory.CreateDirectory(localTicketPath);
                                            }

                                            var fileName =
                                                PathHelpers.GetFileNameFromUrl(serverTravelArrangement
                                                    .IssuedTicket.UploadedFileUri);
                                            localTicketPath =
                                                Path.Combine(localTicketPath, fileName);

                                            await SaveRemoteFileToLocal(serverTravelArrangement.IssuedTicket
                                                .UploadedFileUri, localTicketPath);

                                            // Only the file name is kept, as on the merge path.
                                            travel.LocalTicketDocumentPath = fileName;
                                        }
                                    }
                                }

                                // Accommodation is mapped straight from the active server items,
                                // with no file work.
                                newGuest.AccommodationArrangements = _mapper.Map<IList<AccommodationArrangement>>(
                                    guestFromServer.AccommodationArrangements.Where(a => a.IsActive));

                                // Special requirements are mapped the same way, active items only.
                                newGuest.SpecialRequirements = _mapper.Map<IList<SpecialRequirement>>(
                                    guestFromServer.SpecialRequirements.Where(a => a.IsActive));

                                // Travel requirements again come from the event's list, not the
                                // guest's.
                                newGuest.TravelRequirements = _mapper.Map<IList<TravelRequirement>>(
                                    guestFromServer.Event.TravelRequirements.Where(a => a.IsActive));

                                // Update recurring surveys
                                var recurringSurveys = _mapper.Map<IList<RecurringSurvey>>(guestFromServer.Event.RecurringSurveys.Where(a => a.Survey.IsActive));

                                // These surveys are handled the same way as on the merge path, so
                                // a guest created on this device still picks up surveys stored for
                                // another event user.
                                foreach (var recurringSurvey in recurringSurveys)
                                {
                                    var localRecurringSurvey =
                                        await _recurringSurveyRespository
                                            .GetByExternalReferenceAsync(recurringSurvey.ExternalReference);

                                    if (localRecurringSurvey != null)
                                    {
                                        if (Settings.LocalEventUserId != localRecurringSurvey.EventUserId ||
                                            recurringSurvey.LastUpdatedDate >
                                            localRecurringSurvey.LastUpdatedDate)
                                        {
                                            localRecurringSurvey.StartDate = recurringSurvey.StartDate;
                                            localRecurringSurvey.EndDate = recurringSurvey.EndDate;
                                            localRecurringSurvey.Type = recurringSurvey.Type;
                                            localRecurringSurvey.LastUpdatedDate =
                                                recurringSurvey.LastUpdatedDate;
                                            localRecurringSurvey.Frequency = recurringSurvey.Frequency;

                                            if (recurringSurvey.Survey != null)
                                            {
                                                localRecurringSurvey.Survey.AvailableFromDate =
                                                    recurringSurvey.Survey.AvailableFromDate;
                                                localRecurringSurvey.Survey.ExpiryDate =
                                                    recurringSurvey.Survey.ExpiryDate;
                                                localRecurringSurvey.Survey.Questions =
                                                    recurringSurvey.Survey.Questions;
                                                localRecurringSurvey.Survey.Instructions =
                                                    recurringSurvey.Survey.Instructions;
                                                localRecurringSurvey.Survey.ThankYouMessage =
                                                    recurringSurvey.Survey.ThankYouMessage;
                                                localRecurringSurvey.Survey.LastUpdatedDate =
                                                    recurringSurvey.Survey.LastUpdatedDate;
                                                localRecurringSurvey.Survey.Questions =
                                                    recurringSurvey.Survey.Questions;
                                            }

                                            // Surveys are saved at once, before the new guest
                                            // itself is saved at the end.
                                            await _recurringSurveyRespository.SaveAsync(localRecurringSurvey);
                                        }
                                    }
                                    else
                                    {
                                        await _recurringSurveyRespository.SaveAsync(recurringSurvey);
                                    }
                                }
                                // End update recurring surveys

                                var guestDocuments = _mapper.Map<IList<GuestDocument>>(guestFromServer.Documents.Where(a => a.IsActive));
                                var documentsPath2 = DependencyService.Get<IPathService>().GetDocumentsPath();

                                foreach (var newDoc in guestDocuments)
                                {
                                    // Each document is mapped a second time, as on the merge path,
                                    // so the object added is separate from the list it came from.
                                    var convertedGuestDocument = _mapper.Map<GuestDocument>(newDoc);
                                    convertedGuestDocument.Culture = Settings.LanguageCode;
                                    convertedGuestDocument.LastUpdatedDate = convertedGuestDocument.LastUpdatedDate;
                                    convertedGuestDocument.CreatedDate = DateTime.UtcNow;
                                    // New documents take the current language and the device's
                                    // event user.
                                    convertedGuestDocument.EventUserId = Settings.LocalEventUserId;

                                    var localPath = Path.Combine(documentsPath2, "documents");
                                    // Documents use the same "documents" folder as on the merge
                                    // path.
                                    if (!Directory.Exists(localPath)) Directory.CreateDirectory(localPath);

                                    var fileName = PathHelpers.GetFileNameFromUrl(convertedGuestDocument.UploadedFileUri);
                                    localPath = Path.Combine(localPath, fileName);

                                    // The file is downloaded without a URI check, as for new
                                    // documents on the merge path.
                                    await SaveRemoteFileToLocal(convertedGuestDocument.UploadedFileUri, localPath);

                                    convertedGuestDocument.LocalFilePath = fileName;

                                    // Generate preview image from file
                                    if (string.IsNullOrWhiteSpace(convertedGuestDocument.LocalThumbnailPath) && IsPdf(localPath))
                                    {
                                        // Unlike the merge path, the thumbnail path is recorded
                                        // only when the export returns a stream, and the viewer is
                                        // disposed after the save.
                                        var pdfViewer = new SfPdfViewer();
                                        await using var docStream = File.OpenRead(localPath);

                                        pdfViewer.LoadDocument(docStream);

                                        var exportImageStream = await pdfViewer.ExportAsImageAsync(0, 0.5f);

                                        if (exportImageStream != null)
                                        {
                                            var thumbnailFileName = Path.ChangeExtension(localPath, ".png");

                                            // The image is saved before its stream is disposed.
                                            await SaveFileStream(thumbnailFileName, exportImageStream);
                                            await exportImageStream.DisposeAsync();

                                            pdfViewer.Dispose();

                                            convertedGuestDocument.LocalThumbnailPath = Path.GetFileName(thumbnailFileName);
                                        }
                                    }
                                    // End - Generate preview image from file

                                    newGuest.GuestDocuments ??= new List<GuestDocument>();
                                    // The list is created on first use so documents can be added
                                    // when mapping left it null.
                                    newGuest.GuestDocuments?.Add(convertedGuestDocument);
                                }

                                // Airline logos are fetched for new arrangements in the same way
                                // as on the merge path, named by carrier code.
                                foreach (var travelArrangement in newGuest.TravelArrangements)
                                {
                                    if (!String.IsNullOrEmpty(travelArrangement.CarrierCode))
                                    {
                                        var fileName = $"airline-{travelArrangement.CarrierCode}.jpg";
                                        var path = Path.Combine(documentsPath, fileName);
                                        var url = $"https://assets.example/common/airlines/logos/{travelArrangement.CarrierCode}.jpg";
                                        await SaveRemoteFileToLocal(url, path, false);
                                        travelArrangement.AirlineLogoPath = fileName;
                                    }
                                }

                                // Get Mobile resources
                                foreach (var activity in newGuest.Activities)
                                {
                                    // Locations and images are resolved here for the mapped
                                    // activities, which have had no earlier pass.
                                    if (!string.IsNullOrEmpty(activity.LocationExternalReference))
                                    {
                                        var location = await _locationRespository.GetByExternalReferenceAsync(activity.LocationExternalReference);

                                        if (location != null && !string.IsNullOrEmpty(location.Name))
                                        {
                                            activity.Location = location.Name;
                                        }
                                    }

                                    // Only activities with a non-empty image URL get a local
                                    // image.
                                    if (activity.ImageUrl != null && !string.IsNullOrEmpty(activity.ImageUrl))
                                    {
                                        var localImagePath = Path.Combine(documentsPath, "activity");

                                        if (!Directory.Exists(localImagePath))
                                        {
                                            Directory.CreateDirectory(localImagePath);
                                        }

                                        var fileName = PathHelpers.GetFileNameFromUrl(activity.ImageUrl);
                                        localImagePath = Path.Combine(localImagePath, fileName);

                                        // Each image is downloaded into the "activity" folder
                                        // under the name taken from its URL.
                                        await SaveRemoteFileToLocal(activity.ImageUrl, localImagePath);

                                        activity.LocalImagePath = fileName;
                                    }
                                }

                                // Add Tickets
                                if (guestFromServer?.Tickets != null)
                                {
                                    if (newGuest.Tickets == null)
                                    {
                                        newGuest.Tickets = new List<Ticket>();
                                    }

                                    // Ticket files go into the same "documents" folder as on the
                                    // merge path.
                                    var localFolder = Path.Combine(documentsPath2, "documents");

                                    foreach (var ticket in guestFromServer.Tickets)
                                    {
                                        // Every server ticket is new here, so each is mapped
                                        // without any lookup.
                                        var localTicket = _mapper.Map<Ticket>(ticket);
                                        // Each new ticket is linked to the device's current event
                                        // user.
                                        localTicket.EventUserId = Settings.LocalEventUserId;
                                        newGuest.Tickets.Add(localTicket);

                                        // A ticket with no file is still added to the guest but
                                        // gets no local file or thumbnail.
                                        if (string.IsNullOrWhiteSpace(localTicket.UploadedFileUri))
                                        {
                                            continue;
                                        }

                                        // The folder is created only once a ticket actually has a
                                        // file.
                                        if (!Directory.Exists(localFolder))
                                        {
                                            Directory.CreateDirectory(localFolder);
                                        }

                                        var fileName = PathHelpers.GetFileNameFromUrl(localTicket.UploadedFileUri);
                                        var localFilePath = Path.Combine(localFolder, fileName);

                                        // The download reads the server ticket's URI, and the
                                        // mapped ticket keeps only the file name.
                                        await SaveRemoteFileToLocal(ticket.UploadedFileUri, localFilePath);

                                        localTicket.LocalFilePath = fileName;

                                        // Generate preview image from file
                                        var pdfViewer = new SfPdfViewer();
                                        // The await using statement closes the file stream when
                                        // this loop pass ends.
                                        await using var docStream = File.OpenRead(localFilePath);

                                        pdfViewer.LoadDocument(docStream);

                                        var exportImageStream =
                                            await pdfViewer.ExportAsImageAsync(0, 0.5f);

                                        // As on the merge path, the viewer is unloaded right after
                                        // the export.
                                        pdfViewer?.Unload();

                                        if (exportImageStream != null)
                                        {
                                            // The stream is rewound before saving, as on the merge
                                            // path.
                                            exportImageStream.Position = 0;

                                            var thumbnailFileName =
                                                Path.ChangeExtension(localFilePath, ".png");

                                            await SaveFileStream(thumbnailFileName, exportImageStream);
                                            await exportImageStream.DisposeAsync();

                                            // Only the thumbnail's file name is stored.
                                            localTicket.LocalThumbnailPath =
                                                Path.GetFileName(thumbnailFileName);
                                        }
                                        // End - Generate preview image from file
                                    }
                                }
                                // End Add Tickets

                                await SetupConnectedItinerariesAsync(newGuest, guestFromServer);

                                // Save guest to Guests DB
                                await _repository.SaveAsync(newGuest);

                                #endregion
                            }
                        }
                    }

                    // Reminders are rescheduled only from guestFromLocal. On the new-guest path
                    // this is still null, so no reminders are set up on that refresh. On the merge
                    // path it has been re-read after deletions, so removed activities are not
                    // rescheduled.
                    var activeActivities = guestFromLocal?.Activities?.Any() == true
                        ? guestFromLocal.Activities : default;

                    // An empty list was turned into null above, so this loop runs only for a
                    // stored guest with at least one activity.
                    if (activeActivities != null)
                    {
                        // Every stored activity is handled, including past ones. Those are
                        // cancelled and then skipped by the time test below.
                        foreach (var activity in activeActivities)
                        {
                            // The existing reminder is cancelled first, so each refresh replaces
                            // it. An activity whose reminder was switched off on the server also
                            // loses its old reminder.
                            _notificationService.CancelLocalNotification(activity.Id);

                            // A lead time of zero or less, or an empty reminder text, leaves the
                            // activity with no reminder, since its old one was just cancelled.
                            if (activity.ReminderNotificationInMinutes <= 0 ||
                                string.IsNullOrWhiteSpace(activity.ReminderText))
                            {
                                continue;
                            }

                            // The reminder fires the given number of minutes before the start. For
                            // example, a 14:00 start with 30 minutes gives 13:30.
                            var notificationDate = activity.StartDate
                                .AddMinutes(0 - activity.ReminderNotificationInMinutes);

                            // StartDate is treated as UTC whatever its Kind. The activity's
                            // Timezone is not applied here.
                            var fireDate =
                                DateTime.SpecifyKind(notificationDate, DateTimeKind.Utc);

                            // Reminders whose time has already passed are not scheduled. A
                            // reminder due exactly now is still scheduled.
                            if (fireDate >= DateTime.UtcNow)
                            {
                                // The title is the activity name, a dash, then the localised text
                                // for the reminder title key.
                                var title =
                                    $"{activity.Name} - {LocalisationHelper.TryGetLocalisedTextForKey("Activity_ReminderTitle")}";

                                // The notification service is given local time. The activity Id is
                                // passed so the reminder can be cancelled later by that Id.
                                _notificationService.ShowLocalNotification(
                                    title, activity.ReminderText,
                                    "activity", activity.ExternalReference,
                                    fireDate.ToLocalTime(),
                                    Settings.EventExternalReference, Settings.EventName,
                                    activity.Id);
                            }
                        }
                    }
                }

                // The guest is always read back from the database, so the caller gets the stored
                // state. Offline, this is simply the stored guest, or null if there is none.
                return await _repository.GetByExternalReferenceAsync(guestReference);
            }
            catch (Exception ex)
            {
                // Every failure is wrapped with the original kept as the inner exception. The
                // caller cannot tell a server failure from a local one without inspecting it.
                throw new Exception("Failed to get guest from local database", ex);
            }
        }
    }
}
