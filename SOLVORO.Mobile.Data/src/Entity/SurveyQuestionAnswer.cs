/*
 * Entity recording an option chosen in reply to a survey question, with a nullable option id.
 */
using Microsoft.EntityFrameworkCore;
using SOLVORO.Mobile.Data;


namespace SOLVORO.Mobile.Data.Entity
{
    public class SurveyQuestionAnswer : BaseEntity
   {
        // Option Id
        public int? OptionId { get; set; }
      
        // Question
        public SurveyQuestionOption Question { get; set; }
    }
}
