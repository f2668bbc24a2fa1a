/*
 * Describes a venue: coordinates, address, contact links and direction settings, plus its name,
 * hero image and description for each culture.
 */
using System;
using System.Collections.Generic;
using SOLVORO.Mobile.Data.Entity;

namespace SOLVORO.Mobile.Core.DataServices.DTO
{
    public class LocationDTO
    {
        public string ExternalReference { get; set; }

        public bool IsActive { get; set; }

        public DateTime? LastUpdatedDate { get; set; }

        /// <summary>
        /// Altitude is a double, while latitude and longitude are decimals, which keep the exact
        /// digits received.
        /// </summary>
        public double Altitude { get; set; }

        public decimal Latitude { get; set; }

        public decimal Longitude { get; set; }

        /// <summary>
        /// A plain int rather than an enum.
        /// </summary>
        public int LocationType { get; set; }

        public bool IsGeoLocation { get; set; }

        public string Address1 { get; set; }

        public string Address2 { get; set; }

        public string City { get; set; }

        public string Country { get; set; }

        public string Postcode { get; set; }

        public string What3Words { get; set; }

        public string Website { get; set; }

        public string Facebook { get; set; }

        public string Telephone { get; set; }

        public string Twitter { get; set; }

        /// <summary>
        /// The same enum as ActivityDTO.ShowDirectionType.
        /// </summary>
        public ActivityDirectionType ShowDirectionType { get; set; }

        /// <summary>
        /// One entry per culture, keyed by Culture.
        /// </summary>
        public List<LocationTranslationDTO> Translations { get; set; }
    }

    public class LocationTranslationDTO
    {
        public string Culture { get; set; }

        public string Name { get; set; }

        public string HeroImageURL { get; set; }

        public string Description { get; set; }
    }
}
