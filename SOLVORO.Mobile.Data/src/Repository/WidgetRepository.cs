/*
 * Finds the current event user's dashboard widget of one type. The query has no ordering, so if
 * several widgets share the type, the one returned is whichever the database yields first. The
 * result is null when none exists.
 */
using SOLVORO.Mobile.Data.Entity;
using Microsoft.EntityFrameworkCore;
using System.Linq;
using System.Threading.Tasks;

namespace SOLVORO.Mobile.Data.Repository
{
    public class WidgetRepository : BaseRepository<Entity.DashboardWidget>
    {
        public WidgetRepository(AppDbContext context, int eventUserId) : base(context, eventUserId) { }

        public Task<Entity.DashboardWidget> GetByTypeAsync(DashboardWidgetType type)
        {
            return _dbSet.Where(a => a.EventUserId == _eventUserId && a.Type == type)
                .FirstOrDefaultAsync();
        }
    }
}
