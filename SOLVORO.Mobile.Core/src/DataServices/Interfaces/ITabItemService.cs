/*
 * Declares reading tab items, deleting all of them and saving one; SaveAsync returns an int.
 */
using SOLVORO.Mobile.Data.Entity;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SOLVORO.Mobile.Core.DataServices.Interfaces
{
    public interface ITabItemService : IBaseDataService
    {
        Task<List<TabItem>> GetTabItemsAsync();
        Task<bool> DeleteAllTabItemsAsync();
        Task<int> SaveAsync(TabItem item);
    }
}
