// Stand-in for Syncfusion.DataSource.GroupResult: one group of items, the binding context of a group header.
using System.Collections.Generic;

namespace Syncfusion.DataSource
{
    public class GroupResult
    {
        public GroupResult(object key, IList<object> items)
        {
            Key = key;
            Items = items;
        }

        /// <summary>The grouped property's value shared by the items.</summary>
        public object Key { get; }

        public IList<object> Items { get; }

        public int Count => Items.Count;

        /// <summary>Whether the group's items are shown.</summary>
        public bool IsExpanded { get; set; } = true;
    }
}
