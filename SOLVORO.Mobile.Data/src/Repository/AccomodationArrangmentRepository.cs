/*
 * Repository for AccommodationArrangement with no additions; all behaviour, including event-user
 * scoping, comes from BaseRepository.
 */
using SOLVORO.Mobile.Data.Entity;
using SOLVORO.Mobile.Data.Repository;

namespace SOLVORO.Mobile.Data.Repository
{
    public class AccomodationArrangmentRepository : BaseRepository<AccommodationArrangement>
    {
        public AccomodationArrangmentRepository(AppDbContext context, int eventUserId) 
                : base(context, eventUserId)
        {
        }
    }
}
