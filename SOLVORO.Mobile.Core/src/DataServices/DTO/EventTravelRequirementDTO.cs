using System;
using System.Collections.Generic;
using SOLVORO.Mobile.Data.Entity;

namespace SOLVORO.Mobile.Core.DataServices.DTO
{
    /// <summary>
    /// A travel requirement of the event, with the results a guest may give.
    /// </summary>
    public class EventTravelRequirementDTO
    {
        public string ExternalReference { get; set; }

        public bool IsActive { get; set; }

        public DateTime? LastUpdatedDate { get; set; }

        public EventTravelRequirementType Type { get; set; }

        public DateTime? UploadDate { get; set; }

        public IEnumerable<string> AllowedTravelRequirementResults { get; set; }
    }
}
