using System;

namespace SOLVORO.Mobile.Data.Entity
{
    /// <summary>
    /// A document the guest must provide for travel, e.g. a test result; belongs to
    /// Guest.TravelRequirements. Null UploadDate means it is still pending.
    /// </summary>
    public class TravelRequirement : BaseEntity
    {
        public EventTravelRequirementType Type { get; set; }
        public DateTime? UploadDate { get; set; }
        /// <summary>
        /// The accepted results, comma separated.
        /// </summary>
        public string AllowedTravelRequirementResults { get; set; }
    }
}
