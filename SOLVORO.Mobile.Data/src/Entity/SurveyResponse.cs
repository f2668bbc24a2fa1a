using System;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using SOLVORO.Mobile.Data;


namespace SOLVORO.Mobile.Data.Entity
{
         /// <summary>
         /// All three dates are nullable so a response can exist before it is sent, started or
         /// closed.
         /// </summary>
         public class SurveyResponse : BaseEntity
     {
           // Invitation Sent Date
           public DateTime? InvitationSentDate { get; set; }
           
           // Survey Start Date
           public DateTime? SurveyStartDate { get; set; }
           
           // Closing Date
           public DateTime? ClosingDate { get; set; }
           
           // Message External Reference 
           public string MessageExternalReference { get; set; }

           // Sent By UserExternal Reference 
           public string SentByUserExternalReference { get; set; }

           // Survey
           public Survey Survey { get; set; }
           /// <summary>
           /// SurveyId is a non-nullable int, so every response must belong to a survey; its
           /// question answers hang off Responses.
           /// </summary>
           public int SurveyId { get; set; }
           
           // Question Responses
           public ICollection<SurveyQuestionResponse> Responses { get; set; }
    }
}
