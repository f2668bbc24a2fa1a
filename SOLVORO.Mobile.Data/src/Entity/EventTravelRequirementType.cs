namespace SOLVORO.Mobile.Data.Entity
{
    /// <summary>
    /// Kind of a travel requirement.
    /// </summary>
    public enum EventTravelRequirementType
    {
        // Values come from the server as numbers.
    }
}
