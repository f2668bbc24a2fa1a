/*
 * Reverse geocodes a coordinate with Android's Geocoder, asking for at most one result and mapping
 * it into a LocationAddress, or returning null when there is no match.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Android.Locations;
using SOLVORO.Mobile.Core.Helpers;

namespace SOLVORO.Mobile.Droid.Services
{
    public class ReverseGeocode : SOLVORO.Mobile.Core.Services.IReverseGeocode
    {
        public ReverseGeocode()
        {


        }

        #region IReverseGeocode implementation
        public async Task<Core.Services.LocationAddress> ReverseGeoCodeLatLonAsync(double lat, double lon)
        {
            // The current activity serves as the Geocoder context, and maxResults of 1 limits the
            // list to the best match.
            var addressList = await new Geocoder(Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity).GetFromLocationAsync(lat, lon, 1);

            if (addressList.Any())
            {
                var locationAddress = new Core.Services.LocationAddress();
                var address = addressList[0];
                locationAddress.Name = address.FeatureName;
                // MaxAddressLineIndex is -1 when the address has no lines, and Address1 then stays
                // unset.
                if (address.MaxAddressLineIndex >= 0)
                {
                    locationAddress.Address1 = address.GetAddressLine(0);
                }
                locationAddress.City = address.Locality;
                locationAddress.Province = address.AdminArea;
                locationAddress.ZipCode = address.PostalCode;
                // CountryCode holds the two-letter ISO code, not the country's display name.
                locationAddress.Country = address.CountryCode;

                return locationAddress;
            }

            // Callers get null when the geocoder finds nothing for the coordinate.
            return null;

        }

        #endregion
    }
}
