/*
 * Flattens the DTO's allowed travel requirement results into a single comma-separated string for a
 * string member of the TravelRequirement entity when AutoMapper maps it.
 */
using AutoMapper;
using SOLVORO.Mobile.Core.DataServices.DTO;
using SOLVORO.Mobile.Data.Entity;
using System.Linq;

namespace SOLVORO.Mobile.Core.MappingProfile
{
    public class AllowedTravelRequirementResultsInverseResolver : IValueResolver<EventTravelRequirementDTO, TravelRequirement, string>
    {
        public string Resolve(EventTravelRequirementDTO source, TravelRequirement destination, string member, ResolutionContext context)
        {
            // A null list leaves this empty, so the result is never null.
            string travelRequirementValues = string.Empty;

            if (source.AllowedTravelRequirementResults != null)
            {
                // Each item is joined in list order, so three items a, b and c become "a,b,c". An
                // empty list also gives an empty string.
                travelRequirementValues = string.Join(",", source.AllowedTravelRequirementResults.Select(d => d).ToList());
            }

            return travelRequirementValues;
        }
    }
}
