/*
 * Declares one call returning FAQ entries as an enumerable, with the IBaseDataService events.
 */
using SOLVORO.Mobile.Data.Entity;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SOLVORO.Mobile.Core.DataServices.Interfaces
{
    public interface IFAQService : IBaseDataService
    {
        Task<IEnumerable<FAQ>> GetFAQS();
    }
}
