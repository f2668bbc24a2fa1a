namespace SOLVORO.Mobile.Data.Entity
{
    /// <summary>
    /// State of a ticket.
    /// </summary>
    public enum TicketStatus
    {
        // Values come from the server as numbers.
        // Members for the ticket's approval flow
        Issued = 0,
        Approved = 1,
        Rejected = 2,
        Assigned = 3,
        Completed = 4
    }
}
