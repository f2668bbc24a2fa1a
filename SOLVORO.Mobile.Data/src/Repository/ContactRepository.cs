/*
 * Contact repository with no additions; its scoped reads and saves come from BaseRepository.
 */
using SOLVORO.Mobile.Data.Entity;
using SOLVORO.Mobile.Data.Repository;
using Microsoft.EntityFrameworkCore;

namespace SOLVORO.Mobile.Data.Repository
{
    public class ContactRepository : BaseRepository<Contact>
    {
        public ContactRepository(AppDbContext context, int eventUserId) : base(context, eventUserId)
        {
        }
    }
}
