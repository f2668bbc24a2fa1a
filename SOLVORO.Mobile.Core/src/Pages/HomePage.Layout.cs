/*
 * Builds HomePage's view tree in code: a scrolling dashboard of localised headers and horizontal
 * carousels, bound by path to the view model's collections, above an SfTabView with its tabs at
 * the bottom. The tab bar has no binding of its own. OnBindingContextChanged subscribes to the
 * view model's TabItems, and OnTabItemsChanged rebuilds every tab from that collection, giving
 * each header its tab view model as BindingContext. When a tab is tapped, its view model is read
 * back from that header and either passed to HomeTapped for the Home feature or opened through the
 * view model. InitializeComponent must run before a binding context is set, because the rebuild
 * uses TabView.
 */
using System;
using System.Collections.Specialized;
using SOLVORO.Mobile.Core.Controls;
using SOLVORO.Mobile.Core.Extensions;
using SOLVORO.Mobile.Core.ViewModels;
using Syncfusion.XForms.TabView;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SOLVORO.Mobile.Core.Pages
{
    /// <summary>
    /// HomePage's layout, built in code from the templates of the other parts: the dashboard
    /// (upcoming events with their RSVP badges, the news feed, the forecast, the rate and
    /// competitions links) above the tab menu of the event's features.
    /// </summary>
    public partial class HomePage
    {
        private SfTabView TabView;

        /// <summary>
        /// This casts on each access, so it throws InvalidCastException if BindingContext is some
        /// other type and returns null when BindingContext is null.
        /// </summary>
        private HomePageViewModel ViewModel => (HomePageViewModel)BindingContext;

        private void InitializeComponent()
        {
            this.SetBinding(TitleProperty, nameof(HomePageViewModel.Title));
            this.SetDynamicResource(BackgroundColorProperty, "DashboardBackgroundColor");

            var dashboard = new StackLayout { Padding = new Thickness(0d, 10d), Spacing = 10d };

            var eventsHeader = CreateHeader("HomePage_UpcomingEvents");
            AddTap(eventsHeader, CalendarTapped);
            dashboard.Children.Add(eventsHeader);
            dashboard.Children.Add(CreateCarousel(nameof(HomePageViewModel.UpcomingEvents),
                new DataTemplate(() =>
                {
                    var card = (View)new EventCardTemplate().LoadDataTemplate();
                    AddTap(card, OnEventCardTapped);
                    return card;
                })));

            dashboard.Children.Add(CreateHeader("HomePage_News"));
            dashboard.Children.Add(CreateCarousel(nameof(HomePageViewModel.FeedItems),
                new DataTemplate(() => new FeedItemTemplateLoader { root = this, parentValues = new object[] { this } }.LoadDataTemplate())));

            dashboard.Children.Add(CreateHeader("HomePage_Weather"));
            var locationLayout = new StackLayout { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.Center };
            locationLayout.SetBinding(IsVisibleProperty, new Binding(nameof(HomePageViewModel.WeatherLocation), converter: FindResource<IValueConverter>("StringToBoolConverter")));
            var locationIcon = new FontAwesomeLabel { Text = FontAwesomeIcon.FAMapMarkerAlt, VerticalOptions = LayoutOptions.Center };
            locationIcon.SetDynamicResource(Label.TextColorProperty, "DashboardWidgetIconColor");
            locationLayout.Children.Add(locationIcon);
            var locationLabel = new Label { Style = FindResource<Style>("WeatherStatStyle") };
            locationLabel.SetBinding(Label.TextProperty, nameof(HomePageViewModel.WeatherLocation));
            locationLayout.Children.Add(locationLabel);
            AddTap(locationLayout, LocationTapped);
            dashboard.Children.Add(locationLayout);
            dashboard.Children.Add(CreateCarousel(nameof(HomePageViewModel.Forecast), new DataTemplate(CreateForecastItem)));

            var links = new StackLayout { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.Center, Padding = new Thickness(10d) };
            links.Children.Add(CreateLink("HomePage_Rate", RateTapped));
            links.Children.Add(CreateLink("HomePage_Competitions", CompetitionsTapped));
            dashboard.Children.Add(links);

            TabView = new SfTabView
            {
                TabHeaderPosition = TabHeaderPosition.Bottom,
                TabHeight = 60d,
                EnableSwiping = false
            };
            TabView.SelectionIndicatorSettings.Position = SelectionIndicatorPosition.Bottom;
            TabView.SetDynamicResource(BackgroundColorProperty, "NavbarColor");
            TabView.TabItemTapped += OnTabItemTapped;

            var grid = new Grid { RowSpacing = 0d };
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.Children.Add(new ScrollView { Content = dashboard }, 0, 0);
            grid.Children.Add(TabView, 0, 1);
            Content = grid;
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            if (BindingContext is HomePageViewModel viewModel)
            {
                viewModel.TabItems.CollectionChanged += OnTabItemsChanged;
                // This builds tabs for the items already in the collection, because
                // CollectionChanged only reports later changes; the handler ignores its arguments,
                // so null is passed.
                OnTabItemsChanged(viewModel.TabItems, null);
            }
        }

        /// <summary>
        /// One tab per menu item, its header drawn by TabHeaderTemplateLoader.
        /// </summary>
        private void OnTabItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // The tabs are rebuilt from scratch on any change: adding one item to two makes three
            // new tabs, and the SfTabItems already shown are dropped.
            TabView.Items.Clear();
            foreach (var tab in ViewModel.TabItems)
            {
                var header = (View)new TabHeaderTemplateLoader { root = this, parentValues = new object[] { this } }.LoadDataTemplate();
                header.BindingContext = tab;
                TabView.Items.Add(new SfTabItem { HeaderContent = header });
            }
        }

        private async void OnTabItemTapped(object sender, TabItemTappedEventArgs e)
        {
            // OnTabItemsChanged set the header's BindingContext to its TabViewMenuItemViewModel,
            // so this cast recovers the tapped tab.
            var tab = (TabViewMenuItemViewModel)e.TabItem.HeaderContent.BindingContext;
            if (tab.Icon == Data.Entity.FeatureType.Home)
                HomeTapped(sender, e);
            else
                await ViewModel.OpenTabAsync(tab);
        }

        private async void OnEventCardTapped(object sender, EventArgs e)
        {
            // The tap's sender is the card, and BindableLayout gave the card its UpcomingEvents
            // item as BindingContext.
            await ViewModel.OpenEventAsync((ActivityViewModel)((View)sender).BindingContext);
        }

        private static void AddTap(View view, EventHandler handler)
        {
            var tap = new TapGestureRecognizer();
            tap.Tapped += handler;
            view.GestureRecognizers.Add(tap);
        }

        private static WidgetHeader CreateHeader(string textKey)
        {
            var header = new WidgetHeader();
            header.SetBinding(WidgetHeader.TextProperty, Localised(textKey));
            return header;
        }

        /// <summary>
        /// A horizontally scrolling row of the view model's collection, one template per item.
        /// </summary>
        private static ScrollView CreateCarousel(string itemsPath, DataTemplate itemTemplate)
        {
            var row = new StackLayout { Orientation = StackOrientation.Horizontal, Spacing = 10d, Padding = new Thickness(10d, 0d) };
            BindableLayout.SetItemTemplate(row, itemTemplate);
            row.SetBinding(BindableLayout.ItemsSourceProperty, itemsPath);
            // The row grows with its items and scrolls sideways, with the scroll bar kept hidden.
            return new ScrollView { Orientation = ScrollOrientation.Horizontal, HorizontalScrollBarVisibility = ScrollBarVisibility.Never, Content = row };
        }

        private Button CreateLink(string textKey, EventHandler handler)
        {
            var button = new Button { Style = FindResource<Style>("ButtonStyle") };
            button.SetBinding(Button.TextProperty, Localised(textKey));
            button.Clicked += handler;
            return button;
        }

        private static BindingBase Localised(string key)
        {
            return new CustomLocalisationExtension { Text = key }.ProvideValue(null);
        }

        private sealed partial class FeedItemTemplateLoader
        {
            internal object[] parentValues;
            internal object root;
        }

        private sealed partial class TabHeaderTemplateLoader
        {
            internal object[] parentValues;
            internal object root;
        }
    }
}
