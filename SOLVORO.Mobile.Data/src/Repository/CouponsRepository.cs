/*
 * Repository for GuestCoupon entities that uses only the inherited operations scoped to the event
 * user.
 */
using SOLVORO.Mobile.Data.Entity;

namespace SOLVORO.Mobile.Data.Repository
{
    public class CouponsRepository : BaseRepository<GuestCoupon>
    {
        public CouponsRepository(AppDbContext context, int eventUserId) : base(context, eventUserId)
        {
        }
    }
}
