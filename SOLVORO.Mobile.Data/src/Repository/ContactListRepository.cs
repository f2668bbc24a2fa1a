/*
 * Contact list repository that loads each list's contacts with it and deletes single contacts.
 */
using SOLVORO.Mobile.Data.Entity;
using SOLVORO.Mobile.Data.Repository;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace SOLVORO.Mobile.Data.Repository
{
    public class ContactListRepository : BaseRepository<ContactList>
    {
        public ContactListRepository(AppDbContext context, int eventUserId) : base(context,eventUserId)
        {
        }

        /// <summary>
        /// Hides the base GetAllAsync: this event user's lists, each with its contacts loaded.
        /// </summary>
        public Task<List<ContactList>> GetAllAsync()
        {

            try
            {
                // Calls made through a BaseRepository<ContactList> reference reach the inherited
                // version, which loads no contacts.
                return _dbSet.Include(a=>a.Contacts).Where(a => a.EventUserId == _eventUserId).ToListAsync(); 
            }
            catch(Exception e)
            {
                throw e;
            }
        }

        public Task<ContactList> GetByExternalReferenceAsync(string externalReference)
        {
            try
            {
                // Not filtered by event user, so a list with a matching reference from any user
                // can be returned, with its contacts included.
                return _dbSet.Include(a => a.Contacts).FirstOrDefaultAsync(a => a.ExternalReference == externalReference);
            }
            catch(Exception e)
            {
                throw e;
            }

        }

        public Task DeleteContactListContactAsync(Contact oldContact)
        {
            // Removes one contact directly from its table and leaves the list untouched.
            // SaveChangesAsync also commits any other pending changes in the shared context.
            Context.Set<Contact>().Remove(oldContact);
            return Context.SaveChangesAsync();
        }
    }
}
