/*
 * Describes one coupon issued to a guest, with its validity window and redemption details; the
 * shared coupon text sits in EventCoupon.
 */
using System;
using System.Collections.Generic;

namespace SOLVORO.Mobile.Core.DataServices.DTO
{
    public class GuestCouponDTO
    {
        public string ExternalReference { get; set; }

        public bool IsActive { get; set; }

        public DateTime? LastUpdatedDate { get; set; }

        /// <summary>
        /// Validity, redemption and expiry dates are all nullable, so each may be absent.
        /// </summary>
        public DateTime? ValidFrom { get; set; }

        public DateTime? RedeemDate { get; set; }

        public DateTime? ExpiryDate { get; set; }

        public string VoidReason { get; set; }

        public string RedeemLocation { get; set; }

        /// <summary>
        /// Carries only translations: one name, description and image per culture.
        /// </summary>
        public EventCouponDTO EventCoupon { get; set; }
    }

    public class EventCouponDTO
    {
        public List<EventCouponTranslationDTO> Translations { get; set; }
    }

    public class EventCouponTranslationDTO
    {
        public string Culture { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public string ImageUrl { get; set; }
    }
}
