namespace SOLVORO.Mobile.Data.Enums
{
    /// <summary>
    /// How a custom field is entered.
    /// </summary>
    public enum CustomFieldType
    {
        Text,
        Dropdown,
        Boolean
    }
}
