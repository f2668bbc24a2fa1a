/*
 * Reads, saves and clears TabItem records through a TabItemRepository over App.Database, and none
 * of these methods use the request provider passed on to the base class.
 */
using System;
using System.Threading.Tasks;
using SOLVORO.Mobile.Core.DataServices.Base;
using SOLVORO.Mobile.Core.DataServices.Interfaces;
using SOLVORO.Mobile.Data.Entity;
using SOLVORO.Mobile.Data.Repository;

namespace SOLVORO.Mobile.Core.DataServices
{
    public class TabItemService : BaseDataService, ITabItemService
    {
        private readonly TabItemRepository _repository;

        public TabItemService(IRequestProvider requestProvider) : base(requestProvider)
        {
            // The repository is built once per service instance, and every method shares it.
            _repository = new TabItemRepository(App.Database, -1);
        }

        public async Task<System.Collections.Generic.List<TabItem>> GetTabItemsAsync()
        {
            var items = await _repository.GetAllAsync();
            return items;
        }

        public async Task<bool> DeleteAllTabItemsAsync()
        {
            try
            {
                // Records are fetched first and then deleted one at a time, so an exception
                // partway leaves the earlier deletions in place.
                var items = await _repository.GetAllAsync();
                foreach (var item in items)
                {
                    await _repository.DeleteAsync(item);
                }
                return true;
            }
            catch (Exception)
            {
                // Any exception from fetching or deleting is swallowed and reported as false.
                return false;
            }
        }

        public async Task<int> SaveAsync(TabItem item)
        {
            // Passes the repository's integer result through unchanged.
            return await _repository.SaveAsync(item);
        }
    }
}
