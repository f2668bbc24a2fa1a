namespace SOLVORO.Mobile.Core.Interfaces
{
    /// <summary>
    /// The guest search HostCheckinPage keeps a field of. The page's searches run through its view
    /// model (IGuestService.SearchGuest), so nothing is called on it.
    /// </summary>
    public interface ISearchService
    {
    }
}
