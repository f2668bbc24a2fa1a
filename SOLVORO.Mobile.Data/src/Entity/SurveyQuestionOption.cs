/*
 * Entity for one selectable answer to a survey question, holding its text, its sort position and
 * the owning question's id.
 */
using Microsoft.EntityFrameworkCore;
using SOLVORO.Mobile.Data;


namespace SOLVORO.Mobile.Data.Entity
{
    public class SurveyQuestionOption : BaseEntity
    {
        // Survey Question
        public int SurveyQuestionId { get; set; }
        public SurveyQuestion SurveyQuestion { get; set; }

        // Answer
        public string Answer { get; set; }

        // Order
        public int Order { get; set; }
    }
}
