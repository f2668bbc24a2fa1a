/*
 * Repository for SocialFeedSetting entities; it adds only a constructor that passes its arguments
 * to the base.
 */
using Microsoft.EntityFrameworkCore;

namespace SOLVORO.Mobile.Data.Repository
{
    public class SocialFeedSettingRepository : BaseRepository<Entity.SocialFeedSetting>
    {
        public SocialFeedSettingRepository(AppDbContext context, int eventUserId) : base(context, eventUserId) { }
    }
}
