// Stand-in for Syncfusion.ListView.XForms.SfListView: lays out one view per item (and group header) from its templates and raises ItemTapped.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Syncfusion.DataSource;
using Xamarin.Forms;

namespace Syncfusion.ListView.XForms
{
    public enum AutoFitMode
    {
        None,
        Height
    }

    public enum SelectionMode
    {
        None,
        Single,
        Multiple
    }

    public class ItemTappedEventArgs : EventArgs
    {
        public ItemTappedEventArgs(object itemData)
        {
            ItemData = itemData;
        }

        /// <summary>The tapped item, or the <see cref="GroupResult"/> of a tapped group header.</summary>
        public object ItemData { get; }
    }

    /// <summary>
    /// A list whose rows are real Forms views: for each item of <see cref="ItemsSource"/> the
    /// <see cref="ItemTemplate"/> (or the template its selector picks) is created with the item as binding context.
    /// With a group descriptor in <see cref="DataSource"/>, the items are grouped by that property, each group
    /// under a <see cref="GroupHeaderTemplate"/> row bound to its <see cref="GroupResult"/>. Tapping a row raises
    /// <see cref="ItemTapped"/>; tapping a header also folds or unfolds its group when
    /// <see cref="AllowGroupExpandCollapse"/> is set. Rows are rebuilt when the items or templates change.
    /// </summary>
    public class SfListView : ContentView
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(SfListView), null,
                propertyChanged: (b, o, n) => ((SfListView)b).OnItemsSourceChanged((IEnumerable)o, (IEnumerable)n));

        public static readonly BindableProperty ItemTemplateProperty =
            BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(SfListView), null, propertyChanged: Rebuild);

        public static readonly BindableProperty GroupHeaderTemplateProperty =
            BindableProperty.Create(nameof(GroupHeaderTemplate), typeof(DataTemplate), typeof(SfListView), null, propertyChanged: Rebuild);

        public static readonly BindableProperty RightSwipeTemplateProperty =
            BindableProperty.Create(nameof(RightSwipeTemplate), typeof(DataTemplate), typeof(SfListView));

        public static readonly BindableProperty AutoFitModeProperty =
            BindableProperty.Create(nameof(AutoFitMode), typeof(AutoFitMode), typeof(SfListView), AutoFitMode.None);

        /// <summary>
        /// SelectionMode is only stored: a tap raises ItemTapped but nothing is selected or
        /// highlighted, unlike Syncfusion's list, which selects the tapped item in Single and
        /// Multiple modes.
        /// </summary>
        public static readonly BindableProperty SelectionModeProperty =
            BindableProperty.Create(nameof(SelectionMode), typeof(SelectionMode), typeof(SfListView), SelectionMode.Single);

        public static readonly BindableProperty AllowGroupExpandCollapseProperty =
            BindableProperty.Create(nameof(AllowGroupExpandCollapse), typeof(bool), typeof(SfListView), false);

        public static readonly BindableProperty AllowSwipingProperty =
            BindableProperty.Create(nameof(AllowSwiping), typeof(bool), typeof(SfListView), false);

        public static readonly BindableProperty DataSourceProperty =
            BindableProperty.Create(nameof(DataSource), typeof(DataSource.DataSource), typeof(SfListView), null,
                propertyChanged: (b, o, n) => ((SfListView)b).OnDataSourceChanged((DataSource.DataSource)o, (DataSource.DataSource)n));

        private readonly StackLayout _rows = new StackLayout { Spacing = 0 };

        /// <summary>Keys of the groups folded by the user; they stay folded across rebuilds.</summary>
        private readonly HashSet<object> _collapsedGroups = new HashSet<object>();

        public SfListView()
        {
            Content = _rows;
        }

        public event EventHandler<ItemTappedEventArgs> ItemTapped;

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public DataTemplate ItemTemplate
        {
            get => (DataTemplate)GetValue(ItemTemplateProperty);
            set => SetValue(ItemTemplateProperty, value);
        }

        public DataTemplate GroupHeaderTemplate
        {
            get => (DataTemplate)GetValue(GroupHeaderTemplateProperty);
            set => SetValue(GroupHeaderTemplateProperty, value);
        }

        /// <summary>Shown behind a row swiped to the right; there is no swiping off-device.</summary>
        public DataTemplate RightSwipeTemplate
        {
            get => (DataTemplate)GetValue(RightSwipeTemplateProperty);
            set => SetValue(RightSwipeTemplateProperty, value);
        }

        /// <summary>With Height, each row takes its content's height, which is how the rows are laid out here.</summary>
        public AutoFitMode AutoFitMode
        {
            get => (AutoFitMode)GetValue(AutoFitModeProperty);
            set => SetValue(AutoFitModeProperty, value);
        }

        public SelectionMode SelectionMode
        {
            get => (SelectionMode)GetValue(SelectionModeProperty);
            set => SetValue(SelectionModeProperty, value);
        }

        public bool AllowGroupExpandCollapse
        {
            get => (bool)GetValue(AllowGroupExpandCollapseProperty);
            set => SetValue(AllowGroupExpandCollapseProperty, value);
        }

        public bool AllowSwiping
        {
            get => (bool)GetValue(AllowSwipingProperty);
            set => SetValue(AllowSwipingProperty, value);
        }

        public DataSource.DataSource DataSource
        {
            get => (DataSource.DataSource)GetValue(DataSourceProperty);
            set => SetValue(DataSourceProperty, value);
        }

        private static void Rebuild(BindableObject bindable, object oldValue, object newValue) => ((SfListView)bindable).Rebuild();

        private void OnItemsSourceChanged(IEnumerable oldItems, IEnumerable newItems)
        {
            if (oldItems is INotifyCollectionChanged oldCollection)
            {
                oldCollection.CollectionChanged -= OnCollectionChanged;
            }

            if (newItems is INotifyCollectionChanged newCollection)
            {
                newCollection.CollectionChanged += OnCollectionChanged;
            }

            Rebuild();
        }

        private void OnDataSourceChanged(DataSource.DataSource oldSource, DataSource.DataSource newSource)
        {
            if (oldSource != null)
            {
                oldSource.GroupDescriptors.CollectionChanged -= OnCollectionChanged;
            }

            if (newSource != null)
            {
                newSource.GroupDescriptors.CollectionChanged += OnCollectionChanged;
            }

            Rebuild();
        }

        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) => Rebuild();

        /// <summary>
        /// Every change clears and recreates every row, with no virtualization or view reuse,
        /// unlike Syncfusion's list, which creates rows only for the items in view.
        /// </summary>
        private void Rebuild()
        {
            _rows.Children.Clear();
            if (ItemsSource == null || ItemTemplate == null)
            {
                return;
            }

            var items = ItemsSource.Cast<object>().ToList();
            // Only the first group descriptor is used; Syncfusion's list nests a further level of
            // groups for each further descriptor.
            var groupProperty = DataSource?.GroupDescriptors.FirstOrDefault()?.PropertyName;
            if (string.IsNullOrEmpty(groupProperty))
            {
                foreach (var item in items)
                {
                    _rows.Children.Add(CreateRow(ItemTemplate, item));
                }

                return;
            }

            foreach (var grouping in items.GroupBy(item => item?.GetType().GetProperty(groupProperty)?.GetValue(item)))
            {
                var group = new GroupResult(grouping.Key, grouping.ToList()) { IsExpanded = !_collapsedGroups.Contains(grouping.Key ?? this) };
                if (GroupHeaderTemplate != null)
                {
                    _rows.Children.Add(CreateRow(GroupHeaderTemplate, group));
                }

                if (group.IsExpanded)
                {
                    foreach (var item in group.Items)
                    {
                        _rows.Children.Add(CreateRow(ItemTemplate, item));
                    }
                }
            }
        }

        private View CreateRow(DataTemplate template, object data)
        {
            if (template is DataTemplateSelector selector)
            {
                template = selector.SelectTemplate(data, this);
            }

            var content = template.CreateContent();
            View view;
            if (content is ViewCell cell)
            {
                cell.BindingContext = data;
                view = cell.View;
                cell.View = null;
            }
            else
            {
                view = (View)content;
            }

            var row = new ContentView { Content = view, BindingContext = data };
            var tap = new TapGestureRecognizer();
            tap.Tapped += (sender, e) => OnRowTapped(data);
            row.GestureRecognizers.Add(tap);
            return row;
        }

        private void OnRowTapped(object data)
        {
            if (data is GroupResult group && AllowGroupExpandCollapse)
            {
                var key = group.Key ?? this;
                if (!_collapsedGroups.Remove(key))
                {
                    _collapsedGroups.Add(key);
                }

                Rebuild();
            }

            ItemTapped?.Invoke(this, new ItemTappedEventArgs(data));
        }
    }
}
