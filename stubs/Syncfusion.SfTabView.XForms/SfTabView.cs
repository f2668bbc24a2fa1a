// Stand-in for Syncfusion.XForms.TabView.SfTabView: a strip of tab headers and the selected tab's content, built from Forms views.
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using Xamarin.Forms;

namespace Syncfusion.XForms.TabView
{
    public enum TabHeaderPosition
    {
        Top,
        Bottom
    }

    public class TabItemTappedEventArgs : EventArgs
    {
        public TabItemTappedEventArgs(SfTabItem tabItem)
        {
            TabItem = tabItem;
        }

        public SfTabItem TabItem { get; }
    }

    /// <summary>
    /// Shows the header of every item in a row (above or below, by <see cref="TabHeaderPosition"/>) and the
    /// content of the selected item. Tapping a header raises <see cref="TabItemTapped"/> and selects that tab.
    /// </summary>
    [ContentProperty(nameof(Items))]
    public class SfTabView : ContentView
    {
        public static readonly BindableProperty TabHeaderPositionProperty =
            BindableProperty.Create(nameof(TabHeaderPosition), typeof(TabHeaderPosition), typeof(SfTabView), TabHeaderPosition.Top,
                propertyChanged: (b, o, n) => ((SfTabView)b).Rebuild());

        public static readonly BindableProperty TabHeightProperty =
            BindableProperty.Create(nameof(TabHeight), typeof(double), typeof(SfTabView), 48d,
                propertyChanged: (b, o, n) => ((SfTabView)b).Rebuild());

        public static readonly BindableProperty VisibleHeaderCountProperty =
            BindableProperty.Create(nameof(VisibleHeaderCount), typeof(int), typeof(SfTabView), -1);

        public static readonly BindableProperty EnableSwipingProperty =
            BindableProperty.Create(nameof(EnableSwiping), typeof(bool), typeof(SfTabView), true);

        /// <summary>
        /// No selection indicator is drawn: Rebuild never reads these settings, whereas
        /// Syncfusion's tab view uses them to mark the selected header.
        /// </summary>
        public static readonly BindableProperty SelectionIndicatorSettingsProperty =
            BindableProperty.Create(nameof(SelectionIndicatorSettings), typeof(SelectionIndicatorSettings), typeof(SfTabView), null,
                defaultValueCreator: b => new SelectionIndicatorSettings());

        private readonly ContentView _selectedContent = new ContentView { VerticalOptions = LayoutOptions.FillAndExpand };
        private readonly Grid _headers = new Grid { ColumnSpacing = 0 };
        private readonly StackLayout _layout = new StackLayout { Spacing = 0 };
        private int _selectedIndex;

        public SfTabView()
        {
            Items.CollectionChanged += OnItemsChanged;
            Content = _layout;
            Rebuild();
        }

        public event EventHandler<TabItemTappedEventArgs> TabItemTapped;

        public ObservableCollection<SfTabItem> Items { get; } = new ObservableCollection<SfTabItem>();

        public TabHeaderPosition TabHeaderPosition
        {
            get => (TabHeaderPosition)GetValue(TabHeaderPositionProperty);
            set => SetValue(TabHeaderPositionProperty, value);
        }

        public double TabHeight
        {
            get => (double)GetValue(TabHeightProperty);
            set => SetValue(TabHeightProperty, value);
        }

        /// <summary>How many headers fit across; the headers share the width equally here.</summary>
        public int VisibleHeaderCount
        {
            get => (int)GetValue(VisibleHeaderCountProperty);
            set => SetValue(VisibleHeaderCountProperty, value);
        }

        /// <summary>Whether a swipe over the content moves to the next tab; there is no swiping off-device.</summary>
        public bool EnableSwiping
        {
            get => (bool)GetValue(EnableSwipingProperty);
            set => SetValue(EnableSwipingProperty, value);
        }

        public SelectionIndicatorSettings SelectionIndicatorSettings
        {
            get => (SelectionIndicatorSettings)GetValue(SelectionIndicatorSettingsProperty);
            set => SetValue(SelectionIndicatorSettingsProperty, value);
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            foreach (var item in Items)
            {
                SetInheritedBindingContext(item, BindingContext);
            }
        }

        private void OnItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
            {
                foreach (SfTabItem item in e.OldItems)
                {
                    item.ViewsChanged -= OnItemViewsChanged;
                    item.Parent = null;
                }
            }

            if (e.NewItems != null)
            {
                foreach (SfTabItem item in e.NewItems)
                {
                    item.Parent = this;
                    item.ViewsChanged += OnItemViewsChanged;
                }
            }

            Rebuild();
        }

        private void OnItemViewsChanged(object sender, EventArgs e) => Rebuild();

        private void Rebuild()
        {
            foreach (ContentView oldHeader in _headers.Children)
            {
                oldHeader.Content = null;
            }

            _headers.Children.Clear();
            _headers.ColumnDefinitions.Clear();
            _headers.HeightRequest = TabHeight;
            for (var i = 0; i < Items.Count; i++)
            {
                var item = Items[i];
                var header = new ContentView { Content = item.HeaderContent };
                var tap = new TapGestureRecognizer();
                tap.Tapped += (s, e) => OnHeaderTapped(item);
                header.GestureRecognizers.Add(tap);
                _headers.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                Grid.SetColumn(header, i);
                _headers.Children.Add(header);
            }

            _selectedContent.Content = _selectedIndex >= 0 && _selectedIndex < Items.Count ? Items[_selectedIndex].Content : null;

            _layout.Children.Clear();
            _layout.Children.Add(_selectedContent);
            _layout.Children.Insert(TabHeaderPosition == TabHeaderPosition.Top ? 0 : 1, _headers);
        }

        private void OnHeaderTapped(SfTabItem item)
        {
            TabItemTapped?.Invoke(this, new TabItemTappedEventArgs(item));
            _selectedIndex = Items.IndexOf(item);
            Rebuild();
        }
    }
}
