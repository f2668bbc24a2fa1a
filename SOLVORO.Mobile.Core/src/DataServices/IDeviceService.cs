/*
 * Declares device registration, a language download returned as a string-to-string dictionary
 * built from a LanguageRequestDTO, and a connection check, along with the IBaseDataService events.
 */
using SOLVORO.Mobile.Core.DataServices.DTO;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SOLVORO.Mobile.Core.DataServices
{
    public interface IDeviceService : IBaseDataService
    {
        Task<bool> RegisterAsync(DeviceDTO device);

        Task<Dictionary<string, string>> DownloadLanguageAsync(LanguageRequestDTO languageRequest);

        Task<bool> ConnectionCheckAsync();
    }
}
