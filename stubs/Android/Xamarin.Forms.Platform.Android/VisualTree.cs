// Stand-in for what Xamarin.Forms.Platform.Android puts on screen: which page is on top, and the elements it shows (list and collection items realised from their templates).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Xamarin.Forms.Platform.Android
{
    /// <summary>A list or collection item on screen: its view (or cell) and what a tap on it selects.</summary>
    public class ListItem
    {
        public ListItem(Element owner, object item, Element content, int group, int index)
        {
            Owner = owner;
            Item = item;
            Content = content;
            Group = group;
            Index = index;
        }

        /// <summary>The ListView or ItemsView the item belongs to.</summary>
        public Element Owner { get; }
        public object Item { get; }
        /// <summary>The Cell (ListView) or View (CollectionView) realised for the item.</summary>
        public Element Content { get; }
        public int Group { get; }
        public int Index { get; }
    }

    public static class VisualTree
    {
        static readonly ConditionalWeakTable<ItemsView, Realised> _realised = new ConditionalWeakTable<ItemsView, Realised>();
        static readonly ConditionalWeakTable<Element, ListItem> _items = new ConditionalWeakTable<Element, ListItem>();

        /// <summary>The page on top: the last modal page, else the main page, followed down through navigation, tabs and flyouts.</summary>
        public static Page TopPage(Application application)
        {
            if (application == null)
                return null;
            Page page = application.NavigationProxy?.ModalStack?.LastOrDefault() ?? application.MainPage;
            return Leaf(page);
        }

        /// <summary>The page shown inside a container page.</summary>
        public static Page Leaf(Page page) => Chain(page).LastOrDefault();

        /// <summary>The pages shown, from a container page down to the page shown inside it.</summary>
        public static IEnumerable<Page> Chain(Page page)
        {
            while (page != null)
            {
                switch (page)
                {
                    case NavigationPage navigation when navigation.CurrentPage != null:
                        yield return page;
                        page = navigation.CurrentPage;
                        break;
                    case FlyoutPage flyout when flyout.IsPresented && flyout.Flyout != null:
                        yield return page;
                        page = flyout.Flyout;
                        break;
                    case FlyoutPage flyout when flyout.Detail != null:
                        yield return page;
                        page = flyout.Detail;
                        break;
                    case MultiPage<Page> multi when multi.CurrentPage != null:
                        yield return page;
                        page = multi.CurrentPage;
                        break;
                    default:
                        yield return page;
                        yield break;
                }
            }
        }

        /// <summary>The list item an element was realised for, if any.</summary>
        public static ListItem ItemOf(Element content) => content != null && _items.TryGetValue(content, out var item) ? item : null;

        /// <summary>The elements an element shows, in screen order; list and collection items are realised.</summary>
        public static IEnumerable<Element> Children(Element element)
        {
            switch (element)
            {
                case ListView list:
                    if (list.HeaderElement != null)
                        yield return list.HeaderElement;
                    foreach (var cell in Cells(list))
                        yield return cell;
                    if (list.FooterElement != null)
                        yield return list.FooterElement;
                    break;
                case ItemsView items:
                    foreach (var view in ItemViews(items))
                        yield return view;
                    break;
                case ViewCell viewCell:
                    if (viewCell.View != null)
                        yield return viewCell.View;
                    break;
                default:
                    foreach (var child in element.LogicalChildren)
                        yield return child;
                    break;
            }
        }

        /// <summary>The element and everything it shows, depth first.</summary>
        public static IEnumerable<Element> Descendants(Element element)
        {
            if (element == null)
                yield break;
            yield return element;
            foreach (var child in Children(element).ToList())
                foreach (var descendant in Descendants(child))
                    yield return descendant;
        }

        /// <summary>
        /// Every cell of the list is created on each walk, unlike Android's ListView, which only
        /// creates the rows in view.
        /// </summary>
        static IEnumerable<Element> Cells(ListView list)
        {
            var templated = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
            if (list.IsGroupingEnabled)
            {
                for (int g = 0; g < templated.Count; g++)
                {
                    var group = templated.GetGroup(g);
                    if (group.HeaderContent != null)
                        yield return group.HeaderContent;
                    for (int i = 0; i < group.Count; i++)
                        yield return Remember(group[i], new ListItem(list, group[i].BindingContext, group[i], g, i));
                }
            }
            else
            {
                for (int i = 0; i < templated.Count; i++)
                    yield return Remember(templated[i], new ListItem(list, templated[i].BindingContext, templated[i], -1, i));
            }
        }

        /// <summary>
        /// Every item in ItemsSource is realised and kept per item reference, unlike Android's
        /// RecyclerView, which binds only the items in view and reuses their views.
        /// </summary>
        static IEnumerable<Element> ItemViews(ItemsView itemsView)
        {
            if (itemsView.ItemsSource == null)
                yield break;
            var realised = _realised.GetOrCreateValue(itemsView);
            var groupable = itemsView as GroupableItemsView;
            int index = 0;
            foreach (var source in itemsView.ItemsSource)
            {
                if (groupable != null && groupable.IsGrouped && source is IEnumerable group)
                {
                    if (groupable.GroupHeaderTemplate != null)
                        yield return Realise(itemsView, realised.Headers, source, groupable.GroupHeaderTemplate, source);
                    foreach (var item in group)
                        yield return Remember(Realise(itemsView, realised.Items, item, itemsView.ItemTemplate, item), new ListItem(itemsView, item, null, -1, index++));
                }
                else
                {
                    yield return Remember(Realise(itemsView, realised.Items, source, itemsView.ItemTemplate, source), new ListItem(itemsView, source, null, -1, index++));
                }
            }
        }

        static View Realise(ItemsView owner, Dictionary<object, View> realised, object key, DataTemplate template, object item)
        {
            if (realised.TryGetValue(key, out var view))
                return view;
            if (template is DataTemplateSelector selector)
                template = selector.SelectTemplate(item, owner);
            view = template?.CreateContent() as View ?? new Label { Text = item?.ToString() };
            view.Parent = owner;
            view.BindingContext = item;
            realised[key] = view;
            return view;
        }

        static Element Remember(Element content, ListItem item)
        {
            _items.AddOrUpdate(content, new ListItem(item.Owner, item.Item, content, item.Group, item.Index));
            return content;
        }

        class Realised
        {
            public readonly Dictionary<object, View> Items = new Dictionary<object, View>(ReferenceEqualityComparer.Instance);
            public readonly Dictionary<object, View> Headers = new Dictionary<object, View>(ReferenceEqualityComparer.Instance);
        }
    }
}
