/*
 * Lists the current event user's notes whose DeleteDate is null, so notes that have a DeleteDate
 * are skipped without being removed.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SOLVORO.Mobile.Data.Entity;
using Microsoft.EntityFrameworkCore;

namespace SOLVORO.Mobile.Data.Repository
{
    public class NoteRepository : BaseRepository<Entity.Note>
    {
        public NoteRepository(AppDbContext context, int eventUserId) : base(context, eventUserId) { }

        public Task<List<Entity.Note>> GetAllAsync()
        {
            return Context.Notes
                .Where(a => a.DeleteDate == null && a.EventUserId == _eventUserId)
                .ToListAsync();
        }
    }
}
