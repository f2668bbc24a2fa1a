namespace SOLVORO.Mobile.Data.Enums
{
    /// <summary>
    /// Kind of entity custom fields are defined for.
    /// </summary>
    public enum EntityType
    {
        // Values come from the server as numbers.
    }
}
