// Stand-in for Android.Locations.Geocoder: answers from a small list of known places (the nearest within 25 km).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;

namespace Android.Locations
{
    public class Address : Java.Lang.Object
    {
        private readonly List<string> _lines = new List<string>();

        public Address(double latitude, double longitude, string featureName, string line, string locality, string adminArea, string postalCode, string countryCode)
        {
            Latitude = latitude;
            Longitude = longitude;
            FeatureName = featureName;
            _lines.Add(line);
            Locality = locality;
            AdminArea = adminArea;
            PostalCode = postalCode;
            CountryCode = countryCode;
        }

        public double Latitude { get; }
        public double Longitude { get; }
        public string FeatureName { get; }
        public string Locality { get; }
        public string AdminArea { get; }
        public string PostalCode { get; }
        public string CountryCode { get; }
        /// <summary>
        /// Always 0 here, because the constructor adds exactly one line, whereas a platform Address
        /// can hold several lines or none, and then gives -1.
        /// </summary>
        public int MaxAddressLineIndex => _lines.Count - 1;

        public string GetAddressLine(int index) => _lines[index];
    }

    public class Geocoder : Java.Lang.Object
    {
        /// <summary>The places this device's geocoder knows.</summary>
        public static List<Address> Places { get; } = new List<Address>
        {
            new Address(51.5007, -0.1246, "Palace of Westminster", "Westminster, London SW1A 0AA", "London", "England", "SW1A 0AA", "GB"),
            new Address(51.1079, 17.0385, "Rynek", "Rynek, 50-101 Wrocław", "Wrocław", "Dolnośląskie", "50-101", "PL"),
            new Address(40.7580, -73.9855, "Times Square", "Manhattan, NY 10036", "New York", "New York", "10036", "US")
        };

        public Geocoder(Context context)
        {
        }

        public Task<IList<Address>> GetFromLocationAsync(double latitude, double longitude, int maxResults)
        {
            // Any point more than 25 km from all three places gives an empty list, while the
            // platform geocoder looks the location up through its backing service.
            IList<Address> found = Places.Select(p => (Place: p, Km: DistanceKm(latitude, longitude, p.Latitude, p.Longitude)))
                .Where(p => p.Km <= 25).OrderBy(p => p.Km).Take(maxResults).Select(p => p.Place).ToList();
            return Task.FromResult(found);
        }

        private static double DistanceKm(double lat1, double lon1, double lat2, double lon2)
        {
            double Rad(double degrees) => degrees * Math.PI / 180;
            var a = Math.Pow(Math.Sin(Rad(lat2 - lat1) / 2), 2) + Math.Cos(Rad(lat1)) * Math.Cos(Rad(lat2)) * Math.Pow(Math.Sin(Rad(lon2 - lon1) / 2), 2);
            return 6371 * 2 * Math.Asin(Math.Sqrt(a));
        }
    }
}
