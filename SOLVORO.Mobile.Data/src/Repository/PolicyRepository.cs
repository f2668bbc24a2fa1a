/*
 * Repository for EventPolicy entities, with no members of its own besides the constructor.
 */
using SOLVORO.Mobile.Data.Entity;

namespace SOLVORO.Mobile.Data.Repository
{
    public class PolicyRepository : BaseRepository<EventPolicy>
    {
        public PolicyRepository(AppDbContext context, int eventUserId) : base(context, eventUserId) { }
    }
}
