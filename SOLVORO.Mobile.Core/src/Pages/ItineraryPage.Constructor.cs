/*
 * The constructor builds the page in code. It adds a localised toolbar item bound to
 * AddActivityCommand, and an ItineraryListPage inside a scroll view, bound to ItineraryItems and
 * AllowSwiping, with a LoadingView over it. All bindings are string paths resolved against the
 * BindingContext set later.
 */
using SOLVORO.Mobile.Core.Controls;
using SOLVORO.Mobile.Core.Controls.Itinerary;
using Xamarin.Forms;

namespace SOLVORO.Mobile.Core.Pages
{
    /// <summary>
    /// The itinerary page: the day-by-day list of the view model's entries, and a toolbar item
    /// to add a personal activity.
    /// </summary>
    public partial class ItineraryPage
    {
        public ItineraryPage()
        {
            this.SetBinding(TitleProperty, "Title");

            var addActivityItem = new ToolbarItem();
            addActivityItem.SetBinding(MenuItem.TextProperty, Localised("ItineraryPage_AddActivity"));
            addActivityItem.SetBinding(MenuItem.CommandProperty, "AddActivityCommand");
            ToolbarItems.Add(addActivityItem);

            var itineraryList = new ItineraryListPage();
            itineraryList.SetBinding(ItineraryListPage.ItineraryItemsProperty, "ItineraryItems");
            itineraryList.SetBinding(ItineraryListPage.AllowSwipingProperty, "AllowSwiping");

            var loadingView = new LoadingView();
            // Binding to "." gives the loading view the page's own binding context.
            loadingView.SetBinding(BindingContextProperty, ".");

            // Both children share the grid's single cell, and the loading view, added last, is
            // drawn over the list.
            Content = new Grid { Children = { new ScrollView { Content = itineraryList }, loadingView } };
            this.SetDynamicResource(BackgroundColorProperty, "DashboardWidgetBackgroundColor");
        }
    }
}
