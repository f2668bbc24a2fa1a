/*
 * Lists the current event user's travel arrangements by one of three filters picked from the name
 * argument: substring search, all rows, or exact guest reference.
 */
using SOLVORO.Mobile.Data.Entity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;

namespace SOLVORO.Mobile.Data.Repository
{
    public class TravelArrangmentRepository : BaseRepository<TravelArrangement>
    {
        public TravelArrangmentRepository(AppDbContext context, int eventUserId) : base(context, eventUserId)
        {

        }

        public Task<List<TravelArrangement>> GetAllAsync(string name, string guestReference)
        {
            // A null or empty name means filtering by guestReference instead.
            if(!String.IsNullOrEmpty(name))
            {
                // The literal "initial" returns every arrangement of this user; other names are
                // wrapped in % so Like matches them anywhere in SelectedGuests or LeadPassengers.
                if(name != "initial")
                return _dbSet.Where(a => a.EventUserId == _eventUserId && (EF.Functions.Like(a.SelectedGuests, string.Format("%{0}%", name)) || EF.Functions.Like(a.LeadPassengers, string.Format("%{0}%", name)))).ToListAsync();
                else
                    return _dbSet.Where(a => a.EventUserId == _eventUserId).ToListAsync();

            }
            else
            {
                return _dbSet.Where(a => a.EventUserId == _eventUserId && a.GuestExternalReference == guestReference).ToListAsync();
            }
                
        }
    }
}
