namespace SOLVORO.Mobile.Data.Entity
{
    /// <summary>
    /// Scale a temperature reading is taken in.
    /// </summary>
    public enum TemperatureScale
    {
        // Values come from the server as numbers.
    }
}
