// Stand-in for Syncfusion.DataSource.DataSource: the grouping settings a list applies to its items.
using System.Collections.ObjectModel;

namespace Syncfusion.DataSource
{
    /// <summary>
    /// How a list arranges its items: into groups by the property of the first of <see cref="GroupDescriptors"/>.
    /// </summary>
    public class DataSource
    {
        public ObservableCollection<GroupDescriptor> GroupDescriptors { get; } = new ObservableCollection<GroupDescriptor>();
    }
}
