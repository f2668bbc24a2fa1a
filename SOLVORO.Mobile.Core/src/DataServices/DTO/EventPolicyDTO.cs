/*
 * Describes an event policy with its per-culture name, text and description.
 */
using System.Collections.Generic;

namespace SOLVORO.Mobile.Core.DataServices.DTO
{
    public class EventPolicyDTO
    {
        public string ExternalReference { get; set; }

        /// <summary>
        /// A numeric id, unlike the string external references used elsewhere.
        /// </summary>
        public int EventId { get; set; }

        /// <summary>
        /// A plain int rather than an enum.
        /// </summary>
        public int PolicyType { get; set; }

        public string HyperlinkDisplayText { get; set; }

        public List<EventPolicyTranslationDTO> Translations { get; set; }
    }

    public class EventPolicyTranslationDTO
    {
        public string Culture { get; set; }

        public string Name { get; set; }

        public string Text { get; set; }

        public string Description { get; set; }
    }
}
