/*
 * Returns the current event user's temperature readings created within the last fourteen days.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SOLVORO.Mobile.Data.Entity;
using Microsoft.EntityFrameworkCore;

namespace SOLVORO.Mobile.Data.Repository
{
    public class GuestTemperatureRepository : BaseRepository<TemperatureReading>
    {
        public GuestTemperatureRepository(AppDbContext context, int eventUserId) : base(context, eventUserId) { }

        public Task<List<TemperatureReading>> GetAllAsync()
        {
            // The cutoff is taken once from UTC now, so a call at noon UTC keeps readings created
            // at or after noon fourteen days earlier.
            DateTime lastFortnight = DateTime.UtcNow.AddDays(-14);
            return _dbSet
                .Where(a => a.EventUserId == _eventUserId && a.CreatedDate >= lastFortnight)
                .ToListAsync();
        }
    }
}
