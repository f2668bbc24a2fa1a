/*
 * Declares fetching every accommodation arrangement, or one matched by its external reference
 * string, with the IBaseDataService events.
 */
using SOLVORO.Mobile.Data.Entity;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SOLVORO.Mobile.Core.DataServices.Interfaces
{
    public interface IAccommodationService : IBaseDataService
    {
        Task<IList<AccommodationArrangement>> GetAll();
        Task<AccommodationArrangement> GetByExternalReference(string externalReference);
    }
}
