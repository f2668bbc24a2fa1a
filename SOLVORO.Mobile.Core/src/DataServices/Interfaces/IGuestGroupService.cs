/*
 * Declares listing all guest groups, and the guest groups tied to one activity reference, both as
 * GuestGroupDTO collections.
 */
using SOLVORO.Mobile.Core.DataServices.DTO;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SOLVORO.Mobile.Core.DataServices.Interfaces
{
    public interface IGuestGroupService : IBaseDataService
    {
        Task<IEnumerable<GuestGroupDTO>> GetGuestGroups();

        Task<List<GuestGroupDTO>> GetGuestGroupsForActivityAsync(string activityReference);
    }
}
