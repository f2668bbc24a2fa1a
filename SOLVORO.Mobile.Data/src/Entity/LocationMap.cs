using System.Collections.Generic;

namespace SOLVORO.Mobile.Data.Entity
{
    /// <summary>
    /// A map of the event with its overlay layers and the locations placed on it.
    /// </summary>
    public class LocationMap : BaseEntity
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public decimal CenterLatitude { get; set; }
        public decimal CenterLongitude { get; set; }
        public double ZoomRadius { get; set; }
        public int Type { get; set; }
        public ICollection<LocationMapLocation> Locations { get; set; }
        public ICollection<LocationMapLayer> Layers { get; set; }
    }
}
