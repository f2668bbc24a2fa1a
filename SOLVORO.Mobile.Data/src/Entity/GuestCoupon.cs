using System;

namespace SOLVORO.Mobile.Data.Entity
{
    /// <summary>
    /// A coupon issued to the guest. ImageUrl holds the file name of the image saved under the
    /// documents folder's "coupon" directory.
    /// </summary>
    public class GuestCoupon : BaseEntity
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public string ImageUrl { get; set; }
        public DateTime? ValidFrom { get; set; }
        public DateTime? ExpiryDate { get; set; }
        public DateTime? RedeemDate { get; set; }
        public string RedeemLocation { get; set; }
        public string VoidReason { get; set; }
    }
}
