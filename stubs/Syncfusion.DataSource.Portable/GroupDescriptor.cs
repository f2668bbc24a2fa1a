// Stand-in for Syncfusion.DataSource.GroupDescriptor: groups items by the value of one property.
namespace Syncfusion.DataSource
{
    public class GroupDescriptor
    {
        /// <summary>Name of the item property whose value is the group key.</summary>
        public string PropertyName { get; set; }
    }
}
