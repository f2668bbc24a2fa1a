namespace SOLVORO.Mobile.Core.DataServices.DTO
{
    /// <summary>
    /// Kind of a required document. Named in Core's DTO namespace, compiled here because Data cannot reference Core.
    /// </summary>
    public enum EventDocumentType
    {
        // Values come from the server as numbers.
    }
}
