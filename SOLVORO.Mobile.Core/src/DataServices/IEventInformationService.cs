/*
 * Declares one asynchronous call returning the current event information as a list, with the
 * IBaseDataService events.
 */
using SOLVORO.Mobile.Data.Entity;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SOLVORO.Mobile.Core.DataServices
{
    public interface IEventInformationService : IBaseDataService
    {
        Task<IList<EventInformation>> GetCurrentEventInformation();
    }
}
