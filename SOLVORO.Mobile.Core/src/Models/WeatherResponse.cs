using System.Collections.Generic;

namespace SOLVORO.Mobile.Core.Models
{
    /// <summary>
    /// The forecast for the event's location.
    /// </summary>
    public class WeatherResponse : IWeatherResponse
    {
        public string Location { get; set; }

        public IList<ForecastInfo> Forecast { get; set; } = new List<ForecastInfo>();
    }
}
