// Stand-in for Xamarin.Essentials.Map (and Location, MapLaunchOptions, NavigationMode): opening the map app is recorded, and the device prints it.
using System.Globalization;
using System.Threading.Tasks;
using Xamarin.Forms.Platform.Android;

namespace Xamarin.Essentials
{
    public enum NavigationMode
    {
        None = 0,
        Default = 1,
        Bicycling = 2,
        Driving = 3,
        Transit = 4,
        Walking = 5
    }

    public class Location
    {
        public Location()
        {
        }

        public double Latitude { get; set; }

        public double Longitude { get; set; }
    }

    public class MapLaunchOptions
    {
        public string Name { get; set; }

        public NavigationMode NavigationMode { get; set; }
    }

    public static class Map
    {
        /// <summary>
        /// A null location or null options fails with a NullReferenceException here, where
        /// Xamarin.Essentials throws an ArgumentNullException.
        /// </summary>
        public static Task OpenAsync(Location location, MapLaunchOptions options)
        {
            // The intent Android's map app gets: directions in the given mode, else a pin.
            string lat = location.Latitude.ToString(CultureInfo.InvariantCulture), lon = location.Longitude.ToString(CultureInfo.InvariantCulture);
            string uri = options.NavigationMode != NavigationMode.None
                ? $"google.navigation:q={lat},{lon}&mode={ModeLetter(options.NavigationMode)}"
                : $"geo:{lat},{lon}?q={lat},{lon}({options.Name})";
            SystemUi.Report($"open map: {uri}" + (options.Name != null ? $" ({options.Name})" : ""));
            return Task.CompletedTask;
        }

        static string ModeLetter(NavigationMode mode)
        {
            switch (mode)
            {
                case NavigationMode.Bicycling: return "b";
                case NavigationMode.Walking: return "w";
                case NavigationMode.Transit: return "r";
                default: return "d";
            }
        }
    }
}
