using System;
using System.ComponentModel.DataAnnotations;

namespace SOLVORO.Mobile.Data.Entity
{
    /// <summary>
    /// A note the guest writes. Deleting sets DeleteDate, so the row stays until it is synced.
    /// </summary>
    public class Note : BaseEntity
    {
        [MaxLength(500)]
        public string Title { get; set; }
        public string Body { get; set; }
        public string Location { get; set; }
        public DateTime? DeleteDate { get; set; }
    }
}
