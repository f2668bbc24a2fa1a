namespace SOLVORO.Mobile.Data.Entity
{
    /// <summary>
    /// Kind of an activity.
    /// </summary>
    public enum ActivityType
    {
        // Values come from the server as numbers.
    }
}
