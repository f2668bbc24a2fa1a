using System;

namespace SOLVORO.Mobile.Core.Models
{
    /// <summary>
    /// One forecast entry as the home page shows it: when, the icon name and the temperature text.
    /// </summary>
    public class ForecastInfo
    {
        public DateTime Day { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// The icon name (clear-day, partly-cloudy-day, rain …) that WeatherIconConverter draws.
        /// </summary>
        public string WeatherIcon { get; set; }

        /// <summary>
        /// The temperature as shown, e.g. "24°".
        /// </summary>
        public string Temp { get; set; }
    }
}
