/*
 * Finds a ticket by its external reference and loads its owner in the same query.
 */
using SOLVORO.Mobile.Data.Entity;
using Microsoft.EntityFrameworkCore;
using System.Linq;
using System.Threading.Tasks;

namespace SOLVORO.Mobile.Data.Repository
{
    public class TicketRepository : BaseRepository<Ticket>
    {
        public TicketRepository(AppDbContext context, int eventUserId) : base(context, eventUserId)
        {

        }

        public Task<Ticket> GetByExternalReferenceAsync(string reference)
        {
            // Matches on the reference alone, not on the event user id; null when nothing matches.
            return _dbSet.Include(a => a.TicketOwner).FirstOrDefaultAsync(a => a.ExternalReference == reference);
        }
    }
}
