/*
 * Generic repository over one entity type, built on a shared AppDbContext. Reads are limited to
 * the event user id in _eventUserId, which UpdateEventUserId can change. Each save commits
 * everything the shared context is tracking.
 */
using SOLVORO.Mobile.Data.Entity;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace SOLVORO.Mobile.Data.Repository
{
    public abstract class BaseRepository<TModel> : IRepository<TModel> where TModel : BaseEntity
    {

        protected AppDbContext _context;
        protected readonly IQueryable<TModel> _dbSet;
        protected int _eventUserId;
        protected BaseRepository(AppDbContext context, int eventUserId)
        {
            _eventUserId = eventUserId;
            _context = context;
            _dbSet = _context.Set<TModel>();
        }
        protected AppDbContext Context { get { return _context; } }
        /// <summary>
        /// Queries read the field when they run, so every later call on this repository uses the
        /// new id.
        /// </summary>
        public void UpdateEventUserId(int eventUserId)
        {
            _eventUserId = eventUserId;
        }
        public Task<List<TModel>> GetAllAsync()
        {
            return _dbSet.Where(a=>a.EventUserId == _eventUserId).ToListAsync();
        }
        public Task<TModel> GetByIdAsync(int id)
        {
            return _dbSet.Where(a => a.EventUserId == _eventUserId).FirstOrDefaultAsync(a => a.Id == id);
        }
        public Task<TModel> FindAsync(Expression<Func<TModel, bool>> predicate)
        {
            return _dbSet.Where(a => a.EventUserId == _eventUserId).FirstOrDefaultAsync(predicate);
        }
        public Task<TModel> GetByExternalReferenceAsync(string externalReference)
        {
            return _dbSet.FirstOrDefaultAsync(a => a.EventUserId == _eventUserId && a.ExternalReference == externalReference);
        }
        public Task<int> SaveAsync(TModel item)
        {
            // An Id of 0 marks a new entity, which is added and, if its EventUserId is 0, given
            // this repository's user; in a repository for user 7 it is stored with 7. Other items
            // are not attached here, so their edits are saved only if the context already tracks
            // them.
            if(item.Id == 0 )
            {
                if(item.EventUserId == 0)
                {
                    item.EventUserId = _eventUserId;
                }
                _context.Set<TModel>().AddAsync(item);
            }
            return _context.SaveChangesAsync();
        }
        public Task<int> DeleteAsync(TModel item)
        {
            _context.Set<TModel>().Remove(item);
            return _context.SaveChangesAsync();
        }
    }

}
