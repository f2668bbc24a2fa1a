/*
 * Repository for SpecialRequirement entities, with no queries of its own beyond what the base
 * repository offers.
 */
using SOLVORO.Mobile.Data.Entity;
using Microsoft.EntityFrameworkCore;

namespace SOLVORO.Mobile.Data.Repository
{
    public class SpecialRequirementsRepository : BaseRepository<SpecialRequirement>
    {
        public SpecialRequirementsRepository(AppDbContext context, int eventUserId) : base(context, eventUserId) { }
    }
}
