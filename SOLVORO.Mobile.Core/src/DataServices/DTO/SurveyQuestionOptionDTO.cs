/*
 * An answer option of a question, placed by Order, with its answer text given per culture.
 */
using System.Collections.Generic;

namespace SOLVORO.Mobile.Core.DataServices.DTO
{
    public class SurveyQuestionOptionDTO
    {
        public string ExternalReference { get; set; }

        public int Order { get; set; }

        public List<SurveyQuestionOptionTranslationDTO> Translations { get; set; }
    }

    public class SurveyQuestionOptionTranslationDTO
    {
        public string Culture { get; set; }

        public string Answer { get; set; }
    }
}
