/*
 * Declares asynchronous lookup, save and delete operations for one entity type derived from
 * BaseEntity.
 */
using SOLVORO.Mobile.Data.Entity;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace SOLVORO.Mobile.Data.Repository
{
    /// <summary>
    /// Data access to one entity set, scoped to one event user.
    /// </summary>
    public interface IRepository<TModel> where TModel : BaseEntity
    {
        void UpdateEventUserId(int eventUserId);
        Task<List<TModel>> GetAllAsync();
        Task<TModel> GetByIdAsync(int id);
        /// <summary>
        /// The predicate is an expression tree rather than a delegate, so an implementation can
        /// translate it into a query instead of running it in memory.
        /// </summary>
        Task<TModel> FindAsync(Expression<Func<TModel, bool>> predicate);
        Task<TModel> GetByExternalReferenceAsync(string externalReference);
        Task<int> SaveAsync(TModel item);
        Task<int> DeleteAsync(TModel item);
    }
}
