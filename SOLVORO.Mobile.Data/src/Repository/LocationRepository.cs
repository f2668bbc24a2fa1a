/*
 * Lists the locations that belong to the event user this repository was created for. When there
 * are none, the result is an empty list rather than null.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SOLVORO.Mobile.Data.Entity;
using Microsoft.EntityFrameworkCore;

namespace SOLVORO.Mobile.Data.Repository
{
    public class LocationRepository : BaseRepository<Entity.Location>
    {
        public LocationRepository(AppDbContext context, int eventUserId) : base(context, eventUserId) { }

        public Task<List<Entity.Location>> GetAllAsync()
        {
            return _dbSet.Where(a => a.EventUserId == _eventUserId).ToListAsync();
        }
    }
}
