using System.Collections;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;

namespace SOLVORO.Mobile.Core.Controls.Itinerary
{
    /// <summary>
    /// The itinerary list's bindable properties, named parts and row templates.
    /// </summary>
    public partial class ItineraryListPage
    {
        public static readonly BindableProperty ItineraryItemsProperty =
            BindableProperty.Create(nameof(ItineraryItems), typeof(IEnumerable), typeof(ItineraryListPage));

        public static readonly BindableProperty AllowSwipingProperty =
            BindableProperty.Create(nameof(AllowSwiping), typeof(bool), typeof(ItineraryListPage), false);

        /// <summary>
        /// The XAML item template (time, live flag and RSVP badges beside name, location and
        /// description).
        /// </summary>
        private DataTemplate _itemTemplate;

        private ContentView Page;

        private SfListView ListView;

        /// <summary>
        /// The entries listed, grouped by their LocalStartDay.
        /// </summary>
        public IEnumerable ItineraryItems
        {
            get => (IEnumerable)GetValue(ItineraryItemsProperty);
            set => SetValue(ItineraryItemsProperty, value);
        }

        public bool AllowSwiping
        {
            get => (bool)GetValue(AllowSwipingProperty);
            set => SetValue(AllowSwipingProperty, value);
        }

        /// <summary>
        /// A day's header: the group's key is the day.
        /// </summary>
        private class GroupHeaderTemplateLoader
        {
            internal object[] parentValues;

            internal object root;

            public object LoadDataTemplate()
            {
                var label = new Label
                {
                    Style = (Style)((ItineraryListPage)root).GetStaticResource("HeadingLabelStyle"),
                    Margin = new Thickness(10, 15, 10, 5)
                };
                label.SetBinding(Label.TextProperty, new Binding("Key", stringFormat: "{0:dddd d MMMM}"));

                return label;
            }
        }

        /// <summary>
        /// What shows behind a row swiped to the right.
        /// </summary>
        private class RightSwipeTemplateLoader
        {
            internal object[] parentValues;

            internal object root;

            public object LoadDataTemplate()
            {
                var grid = new Grid();
                grid.SetDynamicResource(VisualElement.BackgroundColorProperty, "SecondaryColor");

                return grid;
            }
        }

        /// <summary>
        /// An entry's row, from the XAML item template.
        /// </summary>
        private class ItemTemplateLoader
        {
            internal object[] parentValues;

            internal object root;

            public object LoadDataTemplate()
            {
                return ((ItineraryListPage)root)._itemTemplate.CreateContent();
            }
        }
    }
}
