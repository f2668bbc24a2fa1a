namespace SOLVORO.Mobile.Data.Entity
{
    /// <summary>
    /// How an activity's time is given.
    /// </summary>
    public enum ActivityTimeType
    {
        // Values come from the server as numbers.
    }
}
