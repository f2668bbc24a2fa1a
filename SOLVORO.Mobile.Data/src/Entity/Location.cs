/*
 * Holds three map-related entities. Location is a place with an address, coordinates, web and
 * phone links, a direction setting, geofence counters and an optional LocationMapId.
 * LocationMapLocation adds nothing to BaseEntity. LocationMapLayer describes an image overlay
 * placed by the latitude and longitude of two top corners, with remote and local image paths.
 */
using OA.Mobile.Framework.Data;
using System;

namespace SOLVORO.Mobile.Data.Entity
{
    /// <summary>
    /// A place of the event, optionally shown on a LocationMap.
    /// </summary>
    public class Location : BaseEntity
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
        public string Postcode { get; set; }
        /// <summary>
        /// Latitude and Longitude are decimal while Altitude is double, so code that mixes them
        /// needs explicit conversions.
        /// </summary>
        public decimal Latitude { get; set; }
        public decimal Longitude { get; set; }
        public double Altitude { get; set; }
        public bool IsGeoLocation { get; set; }
        /// <summary>
        /// LocationType is a plain int rather than an enum, so its values are not constrained here.
        /// </summary>
        public int LocationType { get; set; }
        public string HeroImageUrl { get; set; }
        public string LocalHeroImagePath { get; set; }
        public string Website { get; set; }
        public string Facebook { get; set; }
        public string Twitter { get; set; }
        public string Telephone { get; set; }
        public string What3Words { get; set; }
        public ActivityDirectionType ShowDirectionType { get; set; }
        /// <summary>
        /// The count defaults to 0, and the nullable time stays null when no notification time is
        /// stored.
        /// </summary>
        public int GeofenceNotificationCount { get; set; }
        public DateTime? LastGeofenceNotification { get; set; }
        /// <summary>
        /// Null means that the location is not tied to any map.
        /// </summary>
        public int? LocationMapId { get; set; }
    }

    public class LocationMapLocation : BaseEntity
    {
        public LocationMapLocation ()
        {
        }
    }

    public class LocationMapLayer : BaseEntity
    {
        public LocationMapLayer()
        {
        }

        public string OverlayImageUri { get; set; }

        /// <summary>
        /// Only the top-left and top-right corners are stored for the overlay.
        /// </summary>
        public decimal OverlayBoundTopLeftLatitude { get; set; }

        public decimal OverlayBoundTopLeftLongitude { get; set; }

        public decimal OverlayBoundTopRightLatitude { get; set; }

        public decimal OverlayBoundTopRightLongitude { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public string LocalOverlayImagePath { get; set; }
    }
}
