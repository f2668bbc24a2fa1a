/*
 * Repository for MenuItem entities; it adds only a constructor that passes the context and event
 * user to the base.
 */
using SOLVORO.Mobile.Data.Entity;
using Microsoft.EntityFrameworkCore;

namespace SOLVORO.Mobile.Data.Repository
{
    public class MenuItemRepository : BaseRepository<MenuItem>
    {
        public MenuItemRepository(AppDbContext context, int eventUserId) : base(context, eventUserId) { }
    }
}
