namespace SOLVORO.Mobile.Data.Enums
{
    /// <summary>
    /// Whether an activity asks for an RSVP. Disabled and Mandatory are the names the XAML uses for None and Required.
    /// </summary>
    public enum RsvpModeType
    {
        None = 0,
        Required,
        Optional,
        AcceptReject,
        Disabled = None,
        Mandatory = Required
    }
}
