/*
 * Lists guest-list guests belonging to the repository's event user, optionally narrowed by a name
 * fragment and sorted by last name.
 */
using SOLVORO.Mobile.Data.Entity;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace SOLVORO.Mobile.Data.Repository;

public class GuestListGuestRepository : BaseRepository<GuestListGuest>
{
    public GuestListGuestRepository(AppDbContext context, int eventUserId) : base(context, eventUserId)
    {
    }

    public Task<List<GuestListGuest>> GetAllAsync(string name)
    {
        // A null or empty name returns all the user's guests; otherwise "ann" keeps guests whose
        // FirstName or LastName contains it, via SQL LIKE '%ann%'.
        if (!string.IsNullOrEmpty(name))
            return _dbSet.Where(a => a.EventUserId == _eventUserId && (EF.Functions.Like(a.FirstName, $"%{name}%") || EF.Functions.Like(a.LastName, $"%{name}%"))).OrderBy(a => a.LastName).ToListAsync();
        else
            return _dbSet.Where(a => a.EventUserId == _eventUserId).OrderBy(a => a.LastName).ToListAsync();
    }
}
