/*
 * Lists the current event user's social feed content for one feed setting, matched by its
 * reference string. An unknown reference gives an empty list.
 */
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace SOLVORO.Mobile.Data.Repository
{
    public class SocialFeedItemRepository : BaseRepository<Entity.SocialFeedContent>
    {
        public SocialFeedItemRepository(AppDbContext context, int eventUserId) : base(context, eventUserId) { }

        public Task<List<Entity.SocialFeedContent>> GetAllAsync(string socialFeedSettingReference)
        {
            return _dbSet.Where(a => a.EventUserId == _eventUserId && a.SocialFeedSettingReference == socialFeedSettingReference)
                .ToListAsync();
        }
    }
}
