using System;
using System.Collections.Generic;

namespace SOLVORO.Mobile.Core.DataServices.DTO
{
    /// <summary>
    /// The back end's forecast for an event's location, in Unit ("C" or "F").
    /// </summary>
    public class WeatherDTO
    {
        public string Location { get; set; }

        public string Unit { get; set; }

        public List<WeatherForecastDTO> Forecasts { get; set; }
    }

    public class WeatherForecastDTO
    {
        public DateTime Date { get; set; }

        public string Description { get; set; }

        public string Icon { get; set; }

        public decimal MinTemperature { get; set; }

        public decimal MaxTemperature { get; set; }
    }
}
