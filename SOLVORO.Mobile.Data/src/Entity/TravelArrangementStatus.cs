namespace SOLVORO.Mobile.Data.Entity
{
    /// <summary>
    /// State of a travel arrangement.
    /// </summary>
    public enum TravelArrangementStatus
    {
        // Values come from the server as numbers.
    }
}
