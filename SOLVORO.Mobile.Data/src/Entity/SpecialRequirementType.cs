namespace SOLVORO.Mobile.Data.Entity
{
    /// <summary>
    /// Kind of a guest's special requirement.
    /// </summary>
    public enum SpecialRequirementType
    {
        // Values come from the server as numbers.
    }
}
