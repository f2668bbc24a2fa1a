namespace SOLVORO.Mobile.Core.DataServices.DTO
{
    /// <summary>
    /// The invitation a unique code or serial stands for.
    /// </summary>
    public class GuestInvitationDTO
    {
        public string UniqueCode { get; set; }

        public string GuestExternalReference { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Email { get; set; }

        public string EventExternalReference { get; set; }

        public string EventName { get; set; }

        public bool IsActive { get; set; }
    }
}
