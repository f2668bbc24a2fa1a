/*
 * A survey sent to a guest: when the invitation went out, when the survey started and closes, and
 * the message and the user behind it.
 */
using System;

namespace SOLVORO.Mobile.Core.DataServices.DTO
{
    public class SurveyResponseDTO
    {
        public string ExternalReference { get; set; }

        public DateTime? InvitationSentDate { get; set; }

        public DateTime? SurveyStartDate { get; set; }

        public DateTime? ClosingDate { get; set; }

        public string MessageExternalReference { get; set; }

        public string SentByUserExternalReference { get; set; }
    }
}
