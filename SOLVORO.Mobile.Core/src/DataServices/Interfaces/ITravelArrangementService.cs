/*
 * Declares travel arrangement reads and membership changes: all arrangements, locally stored ones,
 * lookup by reference alone or with a guest reference and an optional forced refresh, event travel
 * filtered by name, bookable travel as DTOs, and joining or leaving by reference.
 */
using SOLVORO.Mobile.Core.DataServices.DTO;
using SOLVORO.Mobile.Core.Validations;
using SOLVORO.Mobile.Data.Entity;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SOLVORO.Mobile.Core.DataServices.Interfaces
{
    public interface ITravelArrangementService : IBaseDataService
    {
        Task<IList<TravelArrangement>> GetAll();

        Task<IList<TravelArrangement>> GetAllLocal();

        Task<TravelArrangement> GetByExternalReference(string externalReference);

        Task<TravelArrangement> GetByExternalReferenceAsync(string travelReference, string guestReference, bool isForceRefresh = false);

        Task<IList<TravelArrangement>> GetAllEventTravel(string name);

        Task<IList<TravelArrangementDTO>> GetAllBookableTravel();

        Task<string> JoinTravelArrangement(string externalReference);

        Task<string> LeaveTravelArrangement(string externalReference);
    }
}
