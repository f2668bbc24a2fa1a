using OA.Mobile.Framework.Data;

namespace SOLVORO.Mobile.Data.Entity
{
    /// <summary>
    /// Holds only the shared base columns.
    /// </summary>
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
        /// Decimal coordinates avoid binary rounding of latitude and longitude.
        /// </summary>
        public decimal OverlayBoundTopLeftLatitude { get; set; }

        public decimal OverlayBoundTopLeftLongitude { get; set; }

        /// <summary>
        /// Both points are top corners, so the overlay's lower edge is not stored here.
        /// </summary>
        public decimal OverlayBoundTopRightLatitude { get; set; }

        public decimal OverlayBoundTopRightLongitude { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public string LocalOverlayImagePath { get; set; }
    }
}
