namespace SOLVORO.Mobile.Data.Enums
{
    /// <summary>
    /// Kind of a field on the registration form.
    /// </summary>
    public enum RegistrationFieldTypes
    {
        CustomField,
        Email,
        FirstName,
        LastName,
        PhoneNumber
    }
}
