/*
 * Repository for tab items that adds nothing to the base repository beyond its constructor.
 */
using SOLVORO.Mobile.Data.Entity;

namespace SOLVORO.Mobile.Data.Repository
{
    public class TabItemRepository : BaseRepository<TabItem>
    {
        public TabItemRepository(AppDbContext context, int eventUserId) : base(context, eventUserId)
        {

        }
    }
}
