using System.ComponentModel.DataAnnotations;

namespace SOLVORO.Mobile.Data.Entity
{
    /// <summary>
    /// A policy of the event the guest is asked to accept; stored in the Policies table.
    /// </summary>
    public class EventPolicy : BaseEntity
    {
        public int EventId { get; set; }
        [MaxLength(50)]
        public string Name { get; set; }
        public int PolicyType { get; set; }
        public string Text { get; set; }
        public string Description { get; set; }
        public string HyperlinkDisplayText { get; set; }
    }
}
