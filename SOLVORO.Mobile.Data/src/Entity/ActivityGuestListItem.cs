using System;

namespace SOLVORO.Mobile.Data.Entity
{
    /// <summary>
    /// One guest on an activity's guest list; belongs to ActivityGuestList.Guests.
    /// </summary>
    public class ActivityGuestListItem : BaseEntity
    {
        public string Title { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string GuestExternalReference { get; set; }
        public string GuestEventExternalReference { get; set; }
        /// <summary>
        /// Null means the guest has not checked in.
        /// </summary>
        public DateTime? CheckedIn { get; set; }
        /// <summary>
        /// True while a check-in made on the device has not been sent to the server.
        /// </summary>
        public bool IsPendingSend { get; set; }
    }
}
