/*
 * Custom content repository that loads sections with each item and removes single sections.
 */
using SOLVORO.Mobile.Data.Entity;
using SOLVORO.Mobile.Data.Repository;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace SOLVORO.Mobile.Data.Repository
{
    public class CustomContentRepository : BaseRepository<CustomContent>
    {
        public CustomContentRepository(AppDbContext context, int eventUserId) 
                :base(context,eventUserId)
        {
        }

        public Task<List<CustomContent>> GetAllAsync()
        {
            // Only calls typed as CustomContentRepository reach this version; the inherited one
            // loads no sections.
            return _dbSet.Include(a => a.Sections).Where(a=>a.EventUserId == _eventUserId).ToListAsync();
        }

        public Task<CustomContent> GetByExternalReferenceAsync(string externalReference)
        {

            // Unlike the base lookup, this one has no event user filter.
            return _dbSet.Include(a=>a.Sections).FirstOrDefaultAsync(a =>  a.ExternalReference == externalReference);
        }

        public Task DeleteCustomContentSectionAsync(CustomContentSection oldContent)
        {
            // Deleting a section leaves its parent content in place, and the save commits all
            // pending changes in the context.
            Context.Set<CustomContentSection>().Remove(oldContent);
            return Context.SaveChangesAsync();
        }
    }
}
