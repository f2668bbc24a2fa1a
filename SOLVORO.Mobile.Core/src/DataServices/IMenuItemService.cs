/*
 * Declares reading, saving and reordering menu items and dashboard widgets; it does not inherit
 * IBaseDataService, so it has no progress or reset events.
 */
using SOLVORO.Mobile.Data.Entity;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SOLVORO.Mobile.Core.DataServices
{
    public interface IMenuItemService
    {
        Task<IList<MenuItem>> GetAll();
        Task<IList<DashboardWidget>> GetWidgets();
        Task Save(MenuItem connectedItineraryFeature);
        Task UpdateMenu(List<MenuItem> menutItems);
        /// <summary>
        /// Sets the order number and enabled flag for one widget type without sending a whole list.
        /// </summary>
        Task UpdateWidgetOrder(DashboardWidgetType type, int order, bool isEnabled);
        Task UpdateWidgets(List<DashboardWidget> menutItems);
    }
}
