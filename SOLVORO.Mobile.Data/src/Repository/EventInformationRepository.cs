/*
 * Repository for EventInformation rows that uses only the inherited operations scoped to the event
 * user.
 */
using SOLVORO.Mobile.Data.Entity;

namespace SOLVORO.Mobile.Data.Repository
{
    public class EventInformationRepository : BaseRepository<EventInformation>
    {
        public EventInformationRepository(AppDbContext context, int eventUserId) : base(context,eventUserId)
        {
        }
    }
}
