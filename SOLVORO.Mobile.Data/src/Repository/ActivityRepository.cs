/*
 * Activity repository that adds a scoped lookup by reference and a query for activities that can
 * be booked.
 */
using SOLVORO.Mobile.Data.Entity;
using SOLVORO.Mobile.Data.Repository;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace SOLVORO.Mobile.Data.Repository
{
    public class ActivityRepository : BaseRepository<Activity>
    {
        public ActivityRepository(AppDbContext context, int eventUserId) 
                : base(context, eventUserId)
        {
        }

        public Task<Activity> GetByExternalReferenceAsync(string reference)
        {
            return _dbSet.FirstOrDefaultAsync(a => a.ExternalReference == reference && a.EventUserId == _eventUserId);
        }

        public async Task<IList<Activity>> GetAllBookableAsync()
        {
            // An activity is bookable when it is public, has no guest (GuestId is null) and
            // belongs to the current event user. When none qualify, the result is an empty list.
            return await _dbSet.Where(a => a.IsPublic && a.GuestId == null && a.EventUserId == _eventUserId).ToListAsync();
        }
    }
}
