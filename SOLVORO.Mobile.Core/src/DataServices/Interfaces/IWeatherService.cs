/*
 * Declares fetching weather for a temperature unit string, optionally forcing a refresh.
 */
using SOLVORO.Mobile.Core.Models;
using System.Threading.Tasks;

namespace SOLVORO.Mobile.Core.DataServices.Interfaces
{
    public interface IWeatherService
    {
        Task<IWeatherResponse> GetWeatherInfoAsync(string temperatureUnit, bool isForceRefresh);
    }
}
