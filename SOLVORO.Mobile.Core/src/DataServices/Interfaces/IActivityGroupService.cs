/*
 * Declares one asynchronous call returning activity groups as DTOs, with the IBaseDataService
 * events.
 */
using SOLVORO.Mobile.Core.DataServices.DTO;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SOLVORO.Mobile.Core.DataServices.Interfaces
{
    public interface IActivityGroupService : IBaseDataService
    {
        Task<IList<ActivityGroupDTO>> GetActivityGroupsAsync();
    }
}
