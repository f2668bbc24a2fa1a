namespace SOLVORO.Mobile.Data.Entity
{
    /// <summary>
    /// State of a ticket.
    /// </summary>
    public enum TicketStatus
    {
        // Values come from the server as numbers.
    }
}
