/*
 * Keeps the device's current event user and guest data in step with the server. RegisterAsync and
 * SetupAdditionalRegisteredEventsAsync choose the current event user, and UseEventUser repoints
 * Settings and every repository held here together. The other methods then read the store under
 * that event user or call guest endpoints. Most server calls return a ResultDTO, and depending on
 * the method a refusal either throws with the server's error or yields false or null. The private
 * setup helpers rewrite the tab items and the connected itineraries from a guest fetched from the
 * server.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using AutoMapper;
using SOLVORO.Mobile.Core.DataServices.Base;
using SOLVORO.Mobile.Core.DataServices.DTO;
using SOLVORO.Mobile.Core.Helpers;
using SOLVORO.Mobile.Data.Entity;
using SOLVORO.Mobile.Data.Repository;
using SOLVORO.Mobile.Data.Services;
using Xamarin.Forms;

namespace SOLVORO.Mobile.Core.DataServices
{
    /// <summary>
    /// The guest's registration, profile, check-in and connected itineraries against the back end
    /// and the store. The sync itself is GetGuestByExternalReferenceFromLocalAsync.
    /// </summary>
    public partial class GuestService
    {
        #region Fields

        private readonly IMapper _mapper;
        /// <summary>
        /// Each repository is scoped to an event user id. UseEventUser must update every one of
        /// them, or a repository left out would keep reading the previous event user's rows.
        /// </summary>
        private readonly GuestRepository _repository;
        private readonly EventUserRepository _eventUserRepository;
        private readonly LocationRepository _locationRespository;
        private readonly RecurringSurveyRepository _recurringSurveyRespository;
        private readonly TicketRepository _ticketRepository;
        private readonly ActivityRepository _activityRepository;
        private readonly GuestDocumentRepository _guestDocumentRepository;

        #endregion

        #region Constructors

        /// <summary>
        /// The repositories start with the event user id held in Settings at construction. A later
        /// switch reaches them only through UseEventUser.
        /// </summary>
        public GuestService(IRequestProvider requestProvider, IMapper mapper) : base(requestProvider)
        {
            _mapper = mapper;
            _repository = new GuestRepository(App.Database, Settings.LocalEventUserId);
            _eventUserRepository = new EventUserRepository(App.Database, Settings.LocalEventUserId);
            _locationRespository = new LocationRepository(App.Database, Settings.LocalEventUserId);
            _recurringSurveyRespository = new RecurringSurveyRepository(App.Database, Settings.LocalEventUserId);
            _ticketRepository = new TicketRepository(App.Database, Settings.LocalEventUserId);
            _activityRepository = new ActivityRepository(App.Database, Settings.LocalEventUserId);
            _guestDocumentRepository = new GuestDocumentRepository(App.Database, Settings.LocalEventUserId);
        }

        #endregion

        #region Registration and event users

        /// <summary>
        /// Registers the device with the invitation's unique code: stores (or refreshes) the event
        /// user with its access token and makes it the current one; dto.Guest and dto.EventUser
        /// then hold what the server returned. A code the server refuses throws with the server's
        /// message.
        /// </summary>
        public async Task<bool> RegisterAsync(RegisterDTO dto)
        {
            var uri = new UriBuilder(GlobalSettings.GuestsEndpoint) { Path = "guest/register" };

            // Only the trimmed unique code is sent, not the caller's other fields. A null code
            // stays null.
            var result = await _requestProvider.PostAsync<RegisterDTO, ResultDTO<RegisterDTO>>(uri.ToString(), new RegisterDTO { UniqueCode = dto.UniqueCode?.Trim() });

            if (result == null || !result.Success)
            {
                // If there is no reply, or the server gives no error text, a localised
                // invalid-code message is thrown instead.
                throw new Exception(result?.Error ?? LocalisationHelper.TryGetLocalisedTextForKey("SignUpPage_InvalidCode"));
            }

            var registered = result.Value;
            // Matching on the event, user and guest references together means registering again
            // for the same event refreshes the stored row instead of adding another.
            var eventUser = await _eventUserRepository.GetByEventExternalReferenceAsync(registered.EventUser.EventExternalReference,
                registered.EventUser.UserExternalReference, registered.EventUser.GuestExternalReference);

            if (eventUser == null)
            {
                // A new event user is the server's object itself, so all the fields it sent are
                // kept. A stored one keeps its own fields except those set below.
                eventUser = registered.EventUser;
                eventUser.CreatedDate = DateTime.UtcNow;
            }

            eventUser.AccessToken = registered.AccessToken;
            eventUser.AccessTokenExpiry = registered.AccessTokenExpiry;
            eventUser.UniqueCode = registered.EventUser.UniqueCode;
            // IsActive is forced to true on every registration, even for a stored row that was
            // inactive.
            eventUser.IsActive = true;
            await _eventUserRepository.SaveAsync(eventUser);

            // Settings switch to this event user only after the save, so a save that throws leaves
            // the previous event current.
            UseEventUser(eventUser);
            Settings.FirstName = registered.Guest?.FirstName;
            Settings.LastName = registered.Guest?.LastName;
            // A guest with no event gives EventId 0.
            Settings.EventId = registered.Guest?.Event?.Id ?? 0;
            // The caller's dto receives the results, because the return value is only ever true: a
            // failure throws instead of returning false.
            dto.Guest = registered.Guest;
            dto.EventUser = eventUser;

            return true;
        }

        /// <summary>
        /// Makes the event user the device's current one and points this service's repositories
        /// at it.
        /// </summary>
        private void UseEventUser(EventUser eventUser)
        {
            // Settings.LocalEventUserId is what repositories built later, such as the one in
            // GetGuestList, start from.
            Settings.LocalEventUserId = eventUser.Id;
            // Guid.Parse throws if GuestExternalReference is null or not in GUID form.
            Settings.GuestReference = Guid.Parse(eventUser.GuestExternalReference);
            Settings.UserId = eventUser.UserExternalReference;
            Settings.EventExternalReference = eventUser.EventExternalReference;
            Settings.EventName = eventUser.EventName;
            Settings.SubscriptionReference = eventUser.SubscriptionExternalReference;

            // Every repository held by this service is repointed to the new event user.
            _repository.UpdateEventUserId(eventUser.Id);
            _eventUserRepository.UpdateEventUserId(eventUser.Id);
            _locationRespository.UpdateEventUserId(eventUser.Id);
            _recurringSurveyRespository.UpdateEventUserId(eventUser.Id);
            _ticketRepository.UpdateEventUserId(eventUser.Id);
            _activityRepository.UpdateEventUserId(eventUser.Id);
            _guestDocumentRepository.UpdateEventUserId(eventUser.Id);
        }

        public Task<EventUser> GetEventUserAsync(string eventExternalReference, string userReference, string guestReference)
        {
            return _eventUserRepository.GetByEventExternalReferenceAsync(eventExternalReference, userReference, guestReference);
        }

        public async Task<IList<EventUser>> GetEventUsersAsync()
        {
            return await _eventUserRepository.GetAllAsync();
        }

        public Task AddEventUserAsync(EventUser eventUser)
        {
            return _eventUserRepository.SaveAsync(eventUser);
        }

        public async Task<EventUser> GetEventUserByUniqueCodeAsync(string uniqueCode)
        {
            // Loads every event user and filters in memory. The first match wins if codes repeat,
            // and the result is null if none match.
            return (await _eventUserRepository.GetAllAsync()).FirstOrDefault(a => a.UniqueCode == uniqueCode);
        }

        public Task<bool> DeleteEvent(int id)
        {
            return _eventUserRepository.DeleteAllAsync(id);
        }

        /// <summary>
        /// Switches the device to another event the guest registered for, and syncs that guest.
        /// False when the device holds no such registration.
        /// </summary>
        public async Task<bool> SetupAdditionalRegisteredEventsAsync(string eventReference, string guestReference)
        {
            // Matches on the event and guest references only; if several stored rows share them,
            // the first is used.
            var eventUser = (await _eventUserRepository.GetAllAsync()).FirstOrDefault(a =>
                a.EventExternalReference == eventReference && a.GuestExternalReference == guestReference);

            if (eventUser == null)
            {
                return false;
            }

            UseEventUser(eventUser);
            // Runs after UseEventUser so that the repositories it uses already point at the new
            // event user.
            await GetGuestByExternalReferenceFromLocalAsync(guestReference, true);
            return true;
        }

        #endregion

        #region Guest

        public Task<Guest> GetGuestById(string guestId, bool isGetRemoteData)
        {
            // The guestId passed here is the guest's external reference, not a local row id.
            return GetGuestByExternalReferenceFromLocalAsync(guestId, isGetRemoteData);
        }

        public async Task<int?> GetGuestIdFromReference(string guestReference)
        {
            // Null when no guest with that reference is stored.
            return (await _repository.GetIdByExternalReferenceAsync(guestReference))?.Id;
        }

        public Task<GuestInvitationDTO> GetGuestByUniqueCode(string uniqueCode)
        {
            return _requestProvider.GetAsync<GuestInvitationDTO>(GuestsUri($"guest/getbyuniquecode/{uniqueCode}"));
        }

        /// <summary>
        /// A badge's serial is the unique code printed on it.
        /// </summary>
        public Task<GuestInvitationDTO> GetGuestBySerial(string serialNumber)
        {
            return GetGuestByUniqueCode(serialNumber);
        }

        /// <summary>
        /// Sends the guest's changed details (names, e-mail, phone, custom fields, groups) to the
        /// server. A refusal throws with the server's message.
        /// </summary>
        public async Task<bool> UpdateAsync(GuestDTO guest)
        {
            // A refusal or no reply throws, with an error text that may be null. Otherwise the
            // server's own boolean is returned, which can still be false.
            var result = await _requestProvider.PostAsync<GuestDTO, ResultDTO<bool>>(GuestsUri("guest/update"), guest);

            if (result == null || !result.Success)
            {
                throw new Exception(result?.Error);
            }

            return result.Value;
        }

        /// <summary>
        /// Uploads the photo at guest.ProfilePhotoUri (a file on the device) as the guest's profile
        /// photo and keeps a copy as the device's profile photo.
        /// </summary>
        public async Task<bool> UpdateProfilePhotoAsync(GuestDTO guest)
        {
            var content = new MultipartFormDataContent();
            // The whole file is read into memory, and File.ReadAllBytes throws if the path does
            // not exist.
            content.Add(new ByteArrayContent(File.ReadAllBytes(guest.ProfilePhotoUri)), "file", Path.GetFileName(guest.ProfilePhotoUri));

            // The upload goes to the guest named by guest.ExternalReference, not necessarily the
            // guest in Settings.
            var result = await _requestProvider.PostAsync<ResultDTO<string>>(GuestsUri($"guest/updateprofilephoto/{guest.ExternalReference}"), content);

            if (result == null || !result.Success)
            {
                throw new Exception(result?.Error);
            }

            // The local copy is named after Settings.UserId, so each user has a single profile
            // photo file that the next upload overwrites.
            var fileName = $"{Settings.UserId}_profile.png";
            File.Copy(guest.ProfilePhotoUri, Path.Combine(DependencyService.Get<IPathService>().GetDocumentsPath(), fileName), true);
            // Only the file name is kept, not the full documents path.
            Settings.ProfilePhoto = fileName;

            return true;
        }

        public Task<GuestGroupDTO> GetGuestGroupByData(string data)
        {
            return _requestProvider.GetAsync<GuestGroupDTO>(GuestsUri($"guestgroup/getbydata/{data}"));
        }

        public async Task<bool> GuestShareAsync(GuestShareDTO dto)
        {
            var result = await _requestProvider.PostAsync<GuestShareDTO, ResultDTO<string>>(GuestsUri("guest/share"), dto);
            // False as well when there is no reply.
            return result?.Success == true;
        }

        public async Task<List<GuestSearchDTO>> SearchGuest(string name)
        {
            // No reply gives an empty list, so GetGuestList can loop over the result directly.
            return await _requestProvider.GetAsync<List<GuestSearchDTO>>(GuestsUri($"guest/search/{name}")) ?? new List<GuestSearchDTO>();
        }

        public Task<HostCheckinSearchDTO> SearchGuestByUniqueCodeAsync(string uniqueCode)
        {
            return _requestProvider.GetAsync<HostCheckinSearchDTO>(GuestsUri($"guest/searchbyuniquecode/{uniqueCode}"));
        }

        // Host check-in
        public async Task<GuestDTO> CreateGuestAsync(GuestDTO guest)
        {
            var result = await _requestProvider.PostAsync<GuestDTO, ResultDTO<GuestDTO>>(GuestsUri("guest/create"), guest);

            if (result == null || !result.Success)
            {
                throw new Exception(result?.Error);
            }

            return result.Value;
        }

        /// <summary>
        /// The guests found by name. Online with isForceRefresh, the server's matches are stored
        /// first.
        /// </summary>
        public async Task<IList<GuestListGuest>> GetGuestList(bool isForceRefresh, string name)
        {
            // Built on each call from the current Settings, so it follows any switch made by
            // UseEventUser.
            var repository = new GuestListGuestRepository(App.Database, Settings.LocalEventUserId);

            // When offline or not forced, only the store is read.
            if (App.IsOnline && isForceRefresh)
            {
                foreach (var found in await SearchGuest(name))
                {
                    // Stored guests are matched by external reference, so repeating a search
                    // updates existing rows instead of duplicating them.
                    var guest = await repository.GetByExternalReferenceAsync(found.ExternalReference)
                        ?? new GuestListGuest { ExternalReference = found.ExternalReference, CreatedDate = DateTime.UtcNow };

                    guest.FirstName = found.FirstName;
                    guest.LastName = found.LastName;
                    // For example, first name "A" and last name "B" give "A B"; a null first name
                    // gives " B".
                    guest.Name = $"{found.FirstName} {found.LastName}";
                    guest.Email = found.Email;
                    guest.LastUpdatedDate = DateTime.UtcNow;
                    await repository.SaveAsync(guest);
                }
            }

            // The result always comes from the store, including after a refresh.
            return await repository.GetAllAsync(name);
        }

        public Task<ActivityGuestList> GetGuestActivityByExternalReference(string activityReference)
        {
            // Reads the store only; nothing here fetches the activity's guest list from the
            // server.
            return new ActivityGuestListRepository(App.Database, Settings.LocalEventUserId).GetByExternalReferenceAsync(activityReference);
        }

        #endregion

        #region Check-in

        /// <summary>
        /// Checks the guest in to the event (no activity) or to one activity. Checking in to the
        /// event marks today's event date, so self check-in is no longer offered.
        /// </summary>
        public async Task<bool> CheckinEventGuest(string guestReference, string activityExternalReference, DateTime? guestCheckedIn)
        {
            var result = await _requestProvider.PostAsync<GuestCheckinDTO, ResultDTO<string>>(GuestsUri("guest/checkin"),
                new GuestCheckinDTO { GuestExternalReference = guestReference, ActivityExternalReference = activityExternalReference, CheckinDate = guestCheckedIn });

            // No reply and a refusal both give false. Unlike GuestCheckinAsync, nothing here
            // throws.
            if (result?.Success != true)
            {
                return false;
            }

            // A null or an empty activity reference both count as an event check-in.
            if (string.IsNullOrEmpty(activityExternalReference))
            {
                Settings.IsGuestCheckinEnabled = false;
            }

            return true;
        }

        public async Task<string> GuestCheckinAsync(GuestCheckinDTO dto)
        {
            // Uses the same endpoint as CheckinEventGuest, but the caller builds the dto, a
            // refusal throws, and the server's string value is returned.
            var result = await _requestProvider.PostAsync<GuestCheckinDTO, ResultDTO<string>>(GuestsUri("guest/checkin"), dto);

            if (result == null || !result.Success)
            {
                throw new Exception(result?.Error);
            }

            return result.Value;
        }

        public async Task<bool> CheckoutAsync(string guestExternalReference, string eventExternalReference)
        {
            var result = await _requestProvider.PostAsync<GuestCheckinDTO, ResultDTO<bool>>(GuestsUri("guest/checkout"),
                new GuestCheckinDTO { GuestExternalReference = guestExternalReference, EventExternalReference = eventExternalReference });

            // True only when the call succeeded and the server's own value is also true.
            return result?.Success == true && result.Value;
        }

        public async Task<string> GenerateUniqueCodePkPassAsync(string guestReference, string uniqueCode)
        {
            var result = await _requestProvider.GetAsync<ResultDTO<string>>(GuestsUri($"guest/generateuniquecodepkpass/{guestReference}/{uniqueCode}"));
            // Null on a refusal or when there is no reply.
            return result?.Success == true ? result.Value : null;
        }

        #endregion

        /// <summary>
        /// Keeps the brand (its social feed) and the home page's tab items as the server sends
        /// them.
        /// </summary>
        private async Task SetupBrandAndTabItemsAsync(GuestDTO guestFromServer)
        {
            // A guest with no brand sets the stored brand reference to null.
            Settings.BrandExternalReference = guestFromServer.Brand?.ExternalReference;

            var tabItemService = new TabItemService(_requestProvider);
            // All tab items are deleted before the server's ones are saved, so a guest with no
            // configuration or no tab items ends up with none.
            await tabItemService.DeleteAllTabItemsAsync();
            foreach (var tab in guestFromServer.AppConfiguration?.TabItems ?? new List<TabItem>())
            {
                // Only Type and IsVisible are copied, into new TabItem objects.
                await tabItemService.SaveAsync(new TabItem { Type = tab.Type, IsVisible = tab.IsVisible });
            }
        }

        #region Connected itineraries

        /// <summary>
        /// Brings the guest's connected itineraries (other guests whose travel and accommodation
        /// the guest may see) in line with the server: new ones are added, known ones updated and
        /// the rest removed. The caller saves the guest.
        /// </summary>
        private async Task SetupConnectedItinerariesAsync(Guest guest, GuestDTO guestFromServer)
        {
            // A null list is replaced with an empty one so the loops below can run.
            guest.ConnectedItineraries ??= new List<Guest>();
            // Inactive itineraries on the server are treated as absent, so the next loop removes
            // them.
            var serverItineraries = guestFromServer.ConnectedItineraries?.Where(a => a.IsActive).ToList() ?? new List<GuestDTO>();

            // ToList takes a snapshot of the removals first, since the list changes inside the
            // loop. For example, stored A and B against server B and C: A is removed, B updated
            // and C added.
            foreach (var removed in guest.ConnectedItineraries.Where(a => serverItineraries.All(s => s.ExternalReference != a.ExternalReference)).ToList())
            {
                guest.ConnectedItineraries.Remove(removed);
                // Only itineraries with a non-zero Id are deleted from the store; the others are
                // just dropped from the list.
                if (removed.Id != 0)
                {
                    await _repository.DeleteAsync(removed);
                }
            }

            foreach (var itineraryDto in serverItineraries)
            {
                var itinerary = guest.ConnectedItineraries.FirstOrDefault(a => a.ExternalReference == itineraryDto.ExternalReference);

                if (itinerary == null)
                {
                    // A new itinerary belongs to the current event user.
                    itinerary = new Guest { ExternalReference = itineraryDto.ExternalReference, CreatedDate = DateTime.UtcNow, EventUserId = Settings.LocalEventUserId };
                    guest.ConnectedItineraries.Add(itinerary);
                }

                itinerary.FirstName = itineraryDto.FirstName;
                itinerary.LastName = itineraryDto.LastName;
                // Without a server date, the time of this sync is used.
                itinerary.LastUpdatedDate = itineraryDto.LastUpdatedDate ?? DateTime.UtcNow;

                // Travel arrangements are replaced wholesale, not merged, keeping only the active
                // ones; accommodation below is handled the same way.
                itinerary.TravelArrangements.Clear();
                foreach (var travel in _mapper.Map<IList<TravelArrangement>>(itineraryDto.TravelArrangements?.Where(a => a.IsActive) ?? Enumerable.Empty<TravelArrangementDTO>()))
                {
                    travel.EventUserId = Settings.LocalEventUserId;
                    // The mapped travel takes the itinerary guest's reference, whatever the
                    // server's dto carried.
                    travel.GuestExternalReference = itineraryDto.ExternalReference;
                    itinerary.TravelArrangements.Add(travel);
                }

                itinerary.AccommodationArrangements.Clear();
                foreach (var accommodation in _mapper.Map<IList<AccommodationArrangement>>(itineraryDto.AccommodationArrangements?.Where(a => a.IsActive) ?? Enumerable.Empty<AccommodationArrangementDTO>()))
                {
                    accommodation.EventUserId = Settings.LocalEventUserId;
                    // Accommodation gets only the event user id; no guest reference is set here.
                    itinerary.AccommodationArrangements.Add(accommodation);
                }
            }
        }

        public async Task<List<Guest>> GetConnectedItinerariesForGuestAsync(string guestExternalReference, bool isGetRemoteData)
        {
            // Goes through the full guest fetch, so with isGetRemoteData the guest may be synced
            // first. A null guest or a null list gives an empty list.
            var guest = await GetGuestByExternalReferenceFromLocalAsync(guestExternalReference, isGetRemoteData);
            return guest?.ConnectedItineraries?.ToList() ?? new List<Guest>();
        }

        public async Task<Guest> GetConnectedItineraryDetailsAsync(string currentGuestReference, string connectedItineraryGuestReference, bool isGetRemoteData)
        {
            // Null when the connected guest is not among the itineraries.
            return (await GetConnectedItinerariesForGuestAsync(currentGuestReference, isGetRemoteData))
                .FirstOrDefault(a => a.ExternalReference == connectedItineraryGuestReference);
        }

        public async Task<bool> GuestHasConnectedItinerariesAsync(string currentGuestReference)
        {
            // Reads local data only, since isGetRemoteData is false.
            return (await GetConnectedItinerariesForGuestAsync(currentGuestReference, false)).Any();
        }

        #endregion

        /// <summary>
        /// Only a PDF can be rendered to a thumbnail; an uploaded photo has none.
        /// </summary>
        private static bool IsPdf(string path)
        {
            // The extension is compared case-insensitively, so ".PDF" counts too; a path with no
            // extension is not a PDF.
            return string.Equals(Path.GetExtension(path), ".pdf", StringComparison.OrdinalIgnoreCase);
        }
    }
}
