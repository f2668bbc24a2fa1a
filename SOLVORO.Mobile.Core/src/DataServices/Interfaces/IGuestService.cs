/*
 * Declares guest and event-user operations: fetching a guest, registration, profile updates, event
 * users and their events, check-in and check-out, guest lists and searches, lookups by unique code
 * or serial, connected itineraries, wallet passes and host-side guest creation. Calls return an
 * entity, a DTO, an id, a string or a success flag, and several take a flag that selects remote
 * data or a forced refresh.
 */
using SOLVORO.Mobile.Core.DataServices.DTO;
using SOLVORO.Mobile.Data.Entity;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SOLVORO.Mobile.Core.DataServices.Interfaces
{
    public interface IGuestService : IBaseDataService
    {
        /// <summary>
        /// The guest id is passed as a string, and isGetRemoteData chooses whether the data is
        /// fetched remotely.
        /// </summary>
        Task<Guest> GetGuestById(string guestId, bool isGetRemoteData);

        Task<bool> RegisterAsync(RegisterDTO dto);

        Task<EventUser> GetEventUserAsync(string eventExternalReference, string userReference, string guestReference);

        Task<ActivityGuestList> GetGuestActivityByExternalReference(string activityReference);

        /// <summary>
        /// guestCheckedIn is nullable, so a caller can pass no check-in time.
        /// </summary>
        Task<bool> CheckinEventGuest(string guestReference, string activityExternalReference, DateTime? guestCheckedIn);

        Task<GuestInvitationDTO> GetGuestByUniqueCode(string uniqueCode);

        Task<GuestGroupDTO> GetGuestGroupByData(string data);

        Task<IList<EventUser>> GetEventUsersAsync();

        Task AddEventUserAsync(EventUser eventUser);

        Task<bool> GuestShareAsync(GuestShareDTO dto);

        Task<bool> UpdateAsync(GuestDTO guest);
        Task<bool> UpdateProfilePhotoAsync(GuestDTO guest);
        Task<int?> GetGuestIdFromReference(string guestReference);

        Task<bool> DeleteEvent(int id);

        Task<GuestInvitationDTO> GetGuestBySerial(string serialNumber);

        Task<EventUser> GetEventUserByUniqueCodeAsync(string uniqueCode);

        /// <summary>
        /// Checks a guest out of an event named by both external references and reports success.
        /// </summary>
        Task<bool> CheckoutAsync(string guestExternalReference, string eventExternalReference);

        Task<IList<GuestListGuest>> GetGuestList(bool isForceRefresh, string name);

        Task<bool> SetupAdditionalRegisteredEventsAsync(string eventReference, string guestReference);
        Task<List<GuestSearchDTO>> SearchGuest(string name);
        Task<string> GuestCheckinAsync(GuestCheckinDTO dto);
        Task<List<Guest>> GetConnectedItinerariesForGuestAsync(string guestExternalReference, bool isGetRemoteData);
        Task<Guest> GetConnectedItineraryDetailsAsync(string currentGuestReference, string connectedItineraryGuestReference, bool isGetRemoteData);
        Task<bool> GuestHasConnectedItinerariesAsync(string currentGuestReference);
        Task<string> GenerateUniqueCodePkPassAsync(string guestReference, string uniqueCode);
        Task<HostCheckinSearchDTO> SearchGuestByUniqueCodeAsync(string uniqueCode);
        // Host check-in
        /// <summary>
        /// Creates a guest of the event (a host adding someone at the door) and returns them.
        /// </summary>
        Task<GuestDTO> CreateGuestAsync(GuestDTO guest);
    }

}
