/*
 * Repository for GuestType entities that adds nothing to what its base repository provides.
 */
using SOLVORO.Mobile.Data.Entity;

namespace SOLVORO.Mobile.Data.Repository
{
    public class GuestTypeRepository : BaseRepository<GuestType>
    {
        public GuestTypeRepository(AppDbContext context, int eventUserId) : base(context, eventUserId) { }
    }
}
