/*
 * Caches the last forecast under a key built from the event reference and the unit, so the cached
 * forecast is reused only when both match. A request that is not served from the cache calls the
 * back end, turns the answer into a list of days sorted by date and saves it with its key. If the
 * call fails or returns nothing, the code falls back to the cached forecast when the key matches.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using SOLVORO.Mobile.Core.DataServices.Base;
using SOLVORO.Mobile.Core.DataServices.DTO;
using SOLVORO.Mobile.Core.DataServices.Interfaces;
using SOLVORO.Mobile.Core.Helpers;
using SOLVORO.Mobile.Core.Models;

namespace SOLVORO.Mobile.Core.DataServices
{
    /// <summary>
    /// The forecast for the current event's location, from the back end's weather endpoint. This
    /// service keeps its last answer: it is returned unless a refresh is forced, and while offline.
    /// With no answer at all the forecast is empty.
    /// </summary>
    public class WeatherService : IWeatherService
    {
        /// <summary>
        /// Set only together with _lastRequest, after a successful fetch, so the two always
        /// describe the same answer.
        /// </summary>
        private WeatherResponse _lastResponse;
        private string _lastRequest;

        private readonly IRequestProvider _requestProvider;

        public WeatherService(IRequestProvider requestProvider)
        {
            _requestProvider = requestProvider;
        }

        /// <summary>
        /// temperatureUnit is "C" or "F".
        /// </summary>
        public async Task<IWeatherResponse> GetWeatherInfoAsync(string temperatureUnit, bool isForceRefresh)
        {
            // For event "E1" in Celsius the key is "E1?unit=C"; switching to "F" gives a different
            // key, so the cached answer is not reused.
            var request = Settings.EventExternalReference + "?unit=" + temperatureUnit;

            // Only a forced refresh while online gets past a matching key.
            if (_lastRequest == request && (!isForceRefresh || !App.IsOnline))
                return _lastResponse;

            // With no event reference there is nothing to ask for, so the code falls through to
            // the fallback below.
            if (App.IsOnline && !string.IsNullOrEmpty(Settings.EventExternalReference))
            {
                try
                {
                    // The endpoint is scheme, host and port only, so the path and query are set
                    // here in full.
                    var uri = new UriBuilder(GlobalSettings.GuestsEndpoint)
                    {
                        Path = "weather/getforecast/" + Settings.EventExternalReference,
                        Query = "unit=" + temperatureUnit
                    };

                    var weather = await _requestProvider.GetAsync<WeatherDTO>(uri.ToString());
                    if (weather != null)
                    {
                        // A missing forecast list becomes empty rather than failing; the
                        // temperature is shown with no decimals, so 21.6 becomes "22°".
                        _lastResponse = new WeatherResponse
                        {
                            Location = weather.Location,
                            Forecast = (weather.Forecasts ?? new System.Collections.Generic.List<WeatherForecastDTO>())
                                .OrderBy(a => a.Date)
                                .Select(a => new ForecastInfo
                                {
                                    Day = a.Date,
                                    Description = a.Description,
                                    WeatherIcon = a.Icon,
                                    Temp = $"{a.MaxTemperature:0}°"
                                })
                                .ToList()
                        };
                        // The key is stored only after the answer is built, so a failure never
                        // pairs a new key with an old answer.
                        _lastRequest = request;
                        return _lastResponse;
                    }
                }
                catch (Exception ex)
                {
                    CrashHelper.TrackError(ex);
                }
            }

            // A new key (a different event or unit) with no fetched answer gets an empty forecast,
            // not the previous event's or unit's data.
            return _lastRequest == request ? _lastResponse : new WeatherResponse();
        }
    }
}
