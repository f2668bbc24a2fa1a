/*
 * Entity holding a reply to one survey question: free text, a star rating and the chosen options,
 * linked by nullable ids to the question and the overall survey response.
 */
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using SOLVORO.Mobile.Data;


namespace SOLVORO.Mobile.Data.Entity
{
    public class SurveyQuestionResponse : BaseEntity
    {
        // Response
        public string Response { get; set; }
      
        // Star Rating
        public double StarRating { get; set; }

        // Answers
        public ICollection<SurveyQuestionAnswer> Answers { get; set; }
        
        // Question Id
        public int? QuestionId { get; set; }
        
        // Survey Response Id
        public int? SurveyResponseId { get; set; }
    }
}
