/*
 * Fetches guest groups from the back end's guests endpoint, either all of them or those of one
 * activity. A missing response becomes an empty list, so callers can loop over the result without
 * a null check.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using SOLVORO.Mobile.Core.DataServices.Base;
using SOLVORO.Mobile.Core.DataServices.DTO;
using SOLVORO.Mobile.Core.DataServices.Interfaces;

namespace SOLVORO.Mobile.Core.DataServices
{
    public class GuestGroupService : BaseDataService, IGuestGroupService
    {
        public GuestGroupService(IRequestProvider requestProvider) : base(requestProvider)
        {
        }

        public async Task<IEnumerable<GuestGroupDTO>> GetGuestGroups()
        {
            // Setting Path on the UriBuilder replaces any path already in GuestsEndpoint rather
            // than appending to it.
            var uri = new UriBuilder(GlobalSettings.GuestsEndpoint) { Path = "guestgroup/getall" };

            return await _requestProvider.GetAsync<List<GuestGroupDTO>>(uri.ToString()) ?? new List<GuestGroupDTO>();
        }

        public async Task<List<GuestGroupDTO>> GetGuestGroupsForActivityAsync(string activityReference)
        {
            var uri = new UriBuilder(GlobalSettings.GuestsEndpoint) { Path = $"guestgroup/getforactivity/{activityReference}" };

            return await _requestProvider.GetAsync<List<GuestGroupDTO>>(uri.ToString()) ?? new List<GuestGroupDTO>();
        }
    }
}
