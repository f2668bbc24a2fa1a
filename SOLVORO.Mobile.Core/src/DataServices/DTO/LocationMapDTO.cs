/*
 * Describes a map with its centre, zoom and layers. Its locations are listed by external reference
 * only, to be matched against LocationDTO.ExternalReference.
 */
using System;
using System.Collections.Generic;

namespace SOLVORO.Mobile.Core.DataServices.DTO
{
    public class LocationMapDTO
    {
        public string ExternalReference { get; set; }

        public bool IsActive { get; set; }

        public DateTime? LastUpdatedDate { get; set; }

        public decimal CenterLatitude { get; set; }

        public decimal CenterLongitude { get; set; }

        /// <summary>
        /// A double, while the centre coordinates are decimals.
        /// </summary>
        public double ZoomRadius { get; set; }

        public int Type { get; set; }

        public List<NameTranslationDTO> Translations { get; set; }

        /// <summary>
        /// Each entry carries only an external reference, not the location itself.
        /// </summary>
        public List<LocationMapLocationDTO> Locations { get; set; }

        public List<LocationMapLayerDTO> Layers { get; set; }
    }

    public class LocationMapLocationDTO
    {
        public string ExternalReference { get; set; }
    }

    public class LocationMapLayerDTO
    {
        public string ExternalReference { get; set; }

        /// <summary>
        /// The overlay is placed by its top-left and top-right corners, each given as a decimal
        /// latitude and longitude pair.
        /// </summary>
        public decimal OverlayBoundTopLeftLatitude { get; set; }

        public decimal OverlayBoundTopLeftLongitude { get; set; }

        public decimal OverlayBoundTopRightLatitude { get; set; }

        public decimal OverlayBoundTopRightLongitude { get; set; }

        /// <summary>
        /// Overlay image address, with a name for each culture alongside.
        /// </summary>
        public string OverlayImageUri { get; set; }

        public List<NameTranslationDTO> Translations { get; set; }
    }
}
