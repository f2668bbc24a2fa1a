namespace SOLVORO.Mobile.Core.DataServices.DTO
{
    /// <summary>
    /// A change to a ticket: the Action names the back end's ticket endpoint; Reason goes with
    /// approve and reject, AssignedTo with assign, Signature (base64 PNG) with complete.
    /// </summary>
    public class TicketUpdateDTO
    {
        public TicketUpdateAction Action { get; set; }

        public string TicketExternalReference { get; set; }

        public string GuestExternalReference { get; set; }

        public string Reason { get; set; }

        public TicketOwnerDTO AssignedTo { get; set; }

        public string Signature { get; set; }
    }

    public enum TicketUpdateAction
    {
        Approve,
        Reject,
        Assign,
        Unassign,
        Complete
    }

    /// <summary>
    /// The person a ticket is assigned to.
    /// </summary>
    public class TicketOwnerDTO
    {
        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Email { get; set; }
    }
}
