/*
 * Reads recurring surveys together with their linked Survey in three ways: all for the event user,
 * those of one type, and a count of those whose survey is incomplete.
 */
using SOLVORO.Mobile.Data.Entity;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace SOLVORO.Mobile.Data.Repository
{
    public class RecurringSurveyRepository : BaseRepository<Entity.RecurringSurvey>
    {
        public RecurringSurveyRepository(AppDbContext context, int eventUserId) : base(context, eventUserId) { }

        /// <summary>
        /// Scopes by the linked Survey's EventUserId, whereas the other two queries use the
        /// recurring survey's own EventUserId.
        /// </summary>
        public Task<List<Entity.RecurringSurvey>> GetAllAsync()
        {
            return _dbSet.Include(a => a.Survey)
                .Where(a => a.Survey.EventUserId == _eventUserId)
                .ToListAsync();
        }

        public Task<List<Entity.RecurringSurvey>> GetAllAsync(Entity.RecurringSurveyType type)
        {
            return _dbSet.Include(a => a.Survey)
                .Where(a => a.EventUserId == _eventUserId && a.Type == type)
                .ToListAsync();
        }

        /// <summary>
        /// Counts rows whose Survey has no CompleteDate. Include does not affect a count, but the
        /// filter on Survey still makes the query join to it.
        /// </summary>
        public Task<int> IncompleteCountAsync()
        {
            return _dbSet.Include(a => a.Survey)
                .Where(a => a.EventUserId == _eventUserId && a.Survey.CompleteDate == null)
                .CountAsync();
        }
    }
}
