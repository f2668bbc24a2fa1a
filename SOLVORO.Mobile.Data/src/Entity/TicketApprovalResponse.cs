namespace SOLVORO.Mobile.Data.Entity
{
    /// <summary>
    /// Answer given to a ticket approval.
    /// </summary>
    public enum TicketApprovalResponse
    {
        // Values come from the server as numbers.
    }
}
