/*
 * Repository for CustomContentSection entities that adds nothing to BaseRepository, so reads are
 * limited to the current event user.
 */
using SOLVORO.Mobile.Data.Entity;
using SOLVORO.Mobile.Data.Repository;
using Microsoft.EntityFrameworkCore;

namespace SOLVORO.Mobile.Data.Repository
{
    public class CustomContentSectionRepository : BaseRepository<CustomContentSection>
    {
        public CustomContentSectionRepository(AppDbContext context, int eventUserId) 
                :base(context,eventUserId)
        {
        }
    }
}
