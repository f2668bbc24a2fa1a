/*
 * Queries location maps: a list scoped to the current event user, and single-map lookups that also
 * load related data.
 */
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;

namespace SOLVORO.Mobile.Data.Repository
{
    public class LocationMapRepository : BaseRepository<Entity.LocationMap>
    {
        public LocationMapRepository(AppDbContext context, int eventUserId) : base(context, eventUserId) { }

        public Task<List<Entity.LocationMap>> GetAllAsync()
        {
            return _dbSet.Where(a => a.EventUserId == _eventUserId).ToListAsync();
        }

        /// <summary>
        /// Matches on Id only and eager-loads the map's Layers. The result is null when no map has
        /// that id.
        /// </summary>
        public Task<Entity.LocationMap> GetByIdAsync(int id)
        {
            return _dbSet
                .Include(a => a.Layers)
                .Where(a => a.Id == id)
                .FirstOrDefaultAsync();
        }

        /// <summary>
        /// Matches on the external reference only and loads both Layers and Locations in one query.
        /// The result is null when nothing matches.
        /// </summary>
        public Task<Entity.LocationMap> GetByExternalReferenceAsync(string externalReference)
        {
            return _dbSet
                .Include(a => a.Layers)
                .Include(a => a.Locations)
                .Where(a => a.ExternalReference == externalReference)
                .FirstOrDefaultAsync();
        }
    }
}
