/*
 * Declares location reads (all locations, with a force flag that defaults to false, search, lookup
 * by id or external reference, and a map by reference) plus an update that returns an int.
 */
using SOLVORO.Mobile.Data.Entity;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SOLVORO.Mobile.Core.DataServices.Interfaces
{
    public interface ILocationsService : IBaseDataService
    {
        Task<IEnumerable<Location>> GetLocations(bool force = false);

        Task<Location> GetLocationById(int locationId);

        Task<IEnumerable<Location>> SearchLocations();

        Task<Location> GetLocationByExternalReference(string identifier);

        Task<int> UpdateLocation(Location location);

        Task<LocationMap> GetLocationMap(string externalReference);
    }
}
