/*
 * Reads the current event user's travel requirements, listing those of one type or counting those
 * not yet uploaded.
 */
using SOLVORO.Mobile.Data.Entity;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace SOLVORO.Mobile.Data.Repository
{
    public class TravelRequirementRepository : BaseRepository<TravelRequirement>
    {
        public TravelRequirementRepository(AppDbContext context, int eventUserId) : base(context, eventUserId)
        {

        }

        public Task<List<TravelRequirement>> GetAllAsync(EventTravelRequirementType type)
        {
            return _dbSet.Where(a => a.EventUserId == _eventUserId && a.Type == type).ToListAsync();
        }

        public Task<int> GetPendingTravelRequirementCountAsync()
        {
            // A requirement counts as pending while its UploadDate is null; once set, it drops out
            // of this count.
            return _dbSet.Where(a => a.EventUserId == _eventUserId && a.UploadDate == null).CountAsync();
        }
    }
}
