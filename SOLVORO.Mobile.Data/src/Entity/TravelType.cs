namespace SOLVORO.Mobile.Data.Entity
{
    /// <summary>
    /// Means of travel of an arrangement.
    /// </summary>
    public enum TravelType
    {
        // Values come from the server as numbers.
    }
}
