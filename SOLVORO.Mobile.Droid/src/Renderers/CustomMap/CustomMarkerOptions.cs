/*
 * Pairs a Google Maps MarkerOptions with an integer id and an external reference string.
 */
using Android.Gms.Maps.Model;

namespace SOLVORO.Mobile.Droid.Renderers.CustomMap
{
    public class CustomMarkerOptions
    {
        public int Id { get; set; }

        public MarkerOptions MarkerOptions { get; set; }

        public string ExternalReference { get; set; }
    }
}
