namespace SOLVORO.Mobile.Core.DataServices.DTO
{
    /// <summary>
    /// A guest a host looked up by unique code before checking them in.
    /// </summary>
    public class HostCheckinSearchDTO : GuestSearchDTO
    {
    }
}
