/*
 * A versioned survey with an optional availability window, its event policy, its questions, and
 * per-culture name, description, instructions and thank-you message.
 */
using System;
using System.Collections.Generic;

namespace SOLVORO.Mobile.Core.DataServices.DTO
{
    public class SurveyDTO
    {
        public string ExternalReference { get; set; }

        public bool IsActive { get; set; }

        public DateTime? LastUpdatedDate { get; set; }

        public int Version { get; set; }

        /// <summary>
        /// Either end of the window may be null, so a survey can be open-ended on one side or both.
        /// </summary>
        public DateTime? AvailableFromDate { get; set; }

        public DateTime? ExpiryDate { get; set; }

        public EventPolicyDTO EventPolicy { get; set; }

        public List<SurveyQuestionDTO> Questions { get; set; }

        public List<SurveyTranslationDTO> Translations { get; set; }
    }

    public class SurveyTranslationDTO
    {
        public string Culture { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public string Instructions { get; set; }

        public string ThankYouMessage { get; set; }
    }
}
