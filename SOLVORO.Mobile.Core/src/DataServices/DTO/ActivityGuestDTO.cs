namespace SOLVORO.Mobile.Core.DataServices.DTO
{
    /// <summary>
    /// A guest's action on an activity (RSVP, join, leave, delete, wallet pass).
    /// </summary>
    public class ActivityGuestDTO
    {
        public string ActivityExternalReference { get; set; }

        public string GuestExternalReference { get; set; }
    }
}
