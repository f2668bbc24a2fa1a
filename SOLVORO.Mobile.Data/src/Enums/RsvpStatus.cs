namespace SOLVORO.Mobile.Data.Enums
{
    /// <summary>
    /// The guest's RSVP answer to an activity.
    /// </summary>
    public enum RsvpStatus
    {
        // Values come from the server as numbers.
    }
}
