/*
 * Declares getting the current rate between a base currency and a symbol, optionally forcing a
 * refresh.
 */
using SOLVORO.Mobile.Core.DataServices.DTO;
using SOLVORO.Mobile.Data.Entity;
using System.Threading.Tasks;

namespace SOLVORO.Mobile.Core.DataServices.Interfaces
{
    public interface IExchangeRateService
    {
        Task<CurrencyRate> GetCurrentExchangeRate(string baseCurrency, string symbol, bool isForceRefresh);
    }
}
