/*
 * A special requirement with a SpecialRequirementType, a free-text Description and a nullable
 * UploadDate; Guest.SpecialRequirements holds these.
 */
using OA.Mobile.Framework.Data;
using System;

namespace SOLVORO.Mobile.Data.Entity
{
	public class SpecialRequirement : BaseEntity
	{
		public SpecialRequirementType SpecialRequirementType { get; set; }
		public string Description { get; set; }
		public DateTime? UploadDate { get; set; }
	}
}
