using System.Collections.Generic;

namespace SOLVORO.Mobile.Core.Models
{
    /// <summary>
    /// Forecast is a settable IList, so it can be replaced wholesale and is null unless an
    /// implementation initializes it.
    /// </summary>
    public interface IWeatherResponse
    {
        /*
         * This generalised interface allows us to:
         * 
         * A) Query the API for multiple properties
         * B) Maintain interchangeable WeatherResponse classes
         * 
         * You should consider this the contract for your weather 'Response objects'
         * 
         * NOTE:
         * The inclusion of this interface is required for the Weather service to work without refactoring.
         * If you are looking to customise this project specifically for Weather,
         * refactoring at this level is encouraged.
         * 
         */
        IList<ForecastInfo> Forecast { get; set; }
    }
}
