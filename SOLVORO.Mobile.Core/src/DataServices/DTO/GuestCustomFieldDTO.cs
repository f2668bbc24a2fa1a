namespace SOLVORO.Mobile.Core.DataServices.DTO
{
    /// <summary>
    /// A guest's answer to a registration field (several dropdown options are joined with ",").
    /// </summary>
    public class GuestCustomFieldDTO
    {
        public string ExternalReference { get; set; }

        public string Value { get; set; }
    }
}
