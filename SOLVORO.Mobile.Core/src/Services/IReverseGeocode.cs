using System.Threading.Tasks;

namespace SOLVORO.Mobile.Core.Services
{
    /// <summary>
    /// Provies a service to convert lat lon to an address
    /// </summary>
    public interface IReverseGeocode
    {
        /// <summary>
        /// Latitude comes first, then longitude. Swapping them resolves a different point.
        /// </summary>
        Task<LocationAddress> ReverseGeoCodeLatLonAsync(double lat, double lon);
    }
}
