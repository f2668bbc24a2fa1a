namespace SOLVORO.Mobile.Data.Entity
{
    /// <summary>
    /// Kind of approval a ticket needs.
    /// </summary>
    public enum TicketApprovalType
    {
        // Values come from the server as numbers.
    }
}
