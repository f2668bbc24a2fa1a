namespace SOLVORO.Mobile.Core.DataServices.DTO
{
    /// <summary>
    /// A friend the guest invites to the event.
    /// </summary>
    public class GuestShareDTO
    {
        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Email { get; set; }

        public string PhoneNumber { get; set; }

        public string GuestExternalReference { get; set; }

        public string EventExternalReference { get; set; }
    }
}
