/*
 * Reads the current event user's messages, split into two groups by Category: exactly "chat", and
 * everything else. All queries go through Context.Messages rather than _dbSet, except the lookup
 * by entity reference. Archived messages are left out of counts and the default lists, but
 * GetAllIncludingArchivedAsync returns them.
 */
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace SOLVORO.Mobile.Data.Repository
{
    public class MessageRepository : BaseRepository<Entity.Message>
    {
        public MessageRepository(AppDbContext context, int eventUserId) : base(context, eventUserId) { }

        /// <summary>
        /// A message counts as unread while both ReadDate and ArchiveDate are null. For chat, the
        /// user's own messages, where From equals userId, are also left out; for other categories
        /// userId is ignored.
        /// </summary>
        public Task<int> GetUnreadMessageCount(bool isChat, string userId)
        {
            if (isChat)
            {
                return Context.Messages
                .Where(a => a.ReadDate == null && a.From != userId && a.ArchiveDate == null && a.EventUserId == _eventUserId && a.Category == "chat")
                .CountAsync();
            }

            return Context.Messages
                .Where(a => a.ReadDate == null && a.ArchiveDate == null && a.EventUserId == _eventUserId && a.Category != "chat")
                .CountAsync();

        }

        /// <summary>
        /// Returns the first message of this event user linked to the given entity reference, or
        /// null if there is none.
        /// </summary>
        public Task<Entity.Message> GetByEntityExternalReferenceAsync(string entityExternalReference)
        {
            return _dbSet.Where(a => a.EventUserId == _eventUserId && a.EntityExternalReference == entityExternalReference).FirstOrDefaultAsync();
        }

        public Task<List<Entity.Message>> GetAllIncludingArchivedAsync(bool isChat)
        {
            if (isChat)
            {
                return Context.Messages.Where(a => a.EventUserId == _eventUserId && a.Category == "chat").ToListAsync();
            }
            return Context.Messages.Where(a => a.EventUserId == _eventUserId && a.Category != "chat").ToListAsync();
        }

        /// <summary>
        /// Without an argument, it returns the non-chat messages.
        /// </summary>
        public Task<List<Entity.Message>> GetAllAsync()
        {
            return GetAllAsync(false);
        }

        public Task<List<Entity.Message>> GetAllAsync(bool isChat)
        {
            if (isChat)
            {
                return Context.Messages.Where(a => a.ArchiveDate == null && a.EventUserId == _eventUserId && a.Category == "chat").ToListAsync();
            }
            return Context.Messages.Where(a => a.ArchiveDate == null && a.EventUserId == _eventUserId && a.Category != "chat").ToListAsync();
        }
    }
}
