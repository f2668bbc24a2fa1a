/*
 * A special requirement by reference: its type, a free-text description, and an upload date that
 * is null when none is set.
 */
using System;
using SOLVORO.Mobile.Data.Entity;

namespace SOLVORO.Mobile.Core.DataServices.DTO
{
    public class SpecialRequirementDTO
    {
        public string ExternalReference { get; set; }

        public bool IsActive { get; set; }

        public DateTime? LastUpdatedDate { get; set; }

        public SpecialRequirementType SpecialRequirementType { get; set; }

        public string Description { get; set; }

        public DateTime? UploadDate { get; set; }
    }
}
