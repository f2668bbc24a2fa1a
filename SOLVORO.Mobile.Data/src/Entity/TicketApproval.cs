using Microsoft.EntityFrameworkCore;

namespace SOLVORO.Mobile.Data.Entity
{
    /// <summary>
    /// Each approval records one response of one owner for one event.
    /// </summary>
    public class TicketApproval : BaseEntity
    {
        public TicketApprovalType ApprovalType { get; set; }
        /// <summary>
        /// Notes carries the option number chosen, not free text.
        /// </summary>
        public TicketApprovalResponse ApprovalResponse { get; set; } // Yes or No, server knows what one to use
        public string Notes { get; set; } // This is the option number they respond with
        public int EventId { get; set; }
        public TicketOwner TicketOwner { get; set; }
    }
}
