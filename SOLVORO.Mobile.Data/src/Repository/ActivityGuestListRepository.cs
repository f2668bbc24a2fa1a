/*
 * Activity guest list repository that adds a lookup by the linked activity's reference and loads
 * the guests and the activity with the list.
 */
using SOLVORO.Mobile.Data.Entity;
using SOLVORO.Mobile.Data.Repository;
using Microsoft.EntityFrameworkCore;
using System.Linq;
using System.Threading.Tasks;

namespace SOLVORO.Mobile.Data.Repository
{
    public class ActivityGuestListRepository : BaseRepository<ActivityGuestList>
    {
        public ActivityGuestListRepository(AppDbContext context, int eventUserId) 
                : base(context, eventUserId)
        {
        }

        public Task<ActivityGuestList> GetByExternalReferenceAsync(string reference)
        {
            // Matches the linked activity's ExternalReference, not the list's own, and is not
            // limited to the current event user.
            return _dbSet.Include(a=>a.Guests).Include(a=>a.Activty).FirstOrDefaultAsync(a => a.Activty.ExternalReference == reference);
        }
    }
}
