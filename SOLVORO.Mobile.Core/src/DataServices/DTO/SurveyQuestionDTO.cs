/*
 * One question of a survey: its number, type, a cap on the number of answers and a required flag,
 * with its options and per-culture question text, instruction and optional link.
 */
using System.Collections.Generic;
using SOLVORO.Mobile.Data.Entity;

namespace SOLVORO.Mobile.Core.DataServices.DTO
{
    public class SurveyQuestionDTO
    {
        public string ExternalReference { get; set; }

        public bool IsActive { get; set; }

        public int QuestionNumber { get; set; }

        public SurveyQuestionType Type { get; set; }

        /// <summary>
        /// MaximumAnswers is a plain int, and nothing in this type checks it against the number of
        /// options.
        /// </summary>
        public int MaximumAnswers { get; set; }

        public bool IsRequired { get; set; }

        public List<SurveyQuestionOptionDTO> Options { get; set; }

        public List<SurveyQuestionTranslationDTO> Translations { get; set; }
    }

    public class SurveyQuestionTranslationDTO
    {
        public string Culture { get; set; }

        public string Question { get; set; }

        public string Instruction { get; set; }

        public string LinkText { get; set; }

        public string LinkUri { get; set; }
    }
}
