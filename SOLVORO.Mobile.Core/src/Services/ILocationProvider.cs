using SOLVORO.Mobile.Core.Models;
using System.Threading.Tasks;

namespace SOLVORO.Mobile.Core.Services
{
    /// <summary>
    /// Provides a location provider
    /// </summary>
    public interface ILocationProvider
    {
        /// <summary>
        /// Returns the ILocationResponse abstraction rather than a platform location type.
        /// </summary>
        Task<ILocationResponse> GetPositionAsync();
    }
}
