namespace SOLVORO.Mobile.Data.Enums
{
    /// <summary>
    /// Kind of a guest's travel document.
    /// </summary>
    public enum GuestTravelDocumentType
    {
        // Values come from the server as numbers.
    }
}
