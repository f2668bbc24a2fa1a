namespace SOLVORO.Mobile.Data.Entity
{
    /// <summary>
    /// Where a temperature reading came from.
    /// </summary>
    public enum GuestTemperatureSource
    {
        // Values come from the server as numbers.
    }
}
