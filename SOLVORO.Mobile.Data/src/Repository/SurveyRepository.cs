/*
 * Looks up a survey by its external reference within the current event user's data, loading its
 * recurring survey, event policy, and questions with their options in one query.
 */
using SOLVORO.Mobile.Data.Entity;
using Microsoft.EntityFrameworkCore;
using System.Linq;
using System.Threading.Tasks;

namespace SOLVORO.Mobile.Data.Repository
{
    public class SurveyRepository : BaseRepository<Survey>
    {
        public SurveyRepository(AppDbContext context, int eventUserId) : base(context, eventUserId)
        {

        }

        public Task<Survey> GetByExternalReferenceAsync(string reference)
        {
            // Returns null when no survey of this event user has the reference.
            return _dbSet.Include(a => a.RecurringSurvey).
                Include(a => a.EventPolicy).
                Include(a => a.Questions).ThenInclude(a => a.Options).
                Where(a => a.EventUserId == _eventUserId).
                FirstOrDefaultAsync(a => a.ExternalReference == reference);
        }
    }
}
