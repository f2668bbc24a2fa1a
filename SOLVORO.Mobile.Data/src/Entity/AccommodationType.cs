namespace SOLVORO.Mobile.Data.Entity
{
    /// <summary>
    /// Kind of an accommodation arrangement.
    /// </summary>
    public enum AccommodationType
    {
        // Values come from the server as numbers.
    }
}
