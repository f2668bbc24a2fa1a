using System;
using System.Collections.Generic;
using SOLVORO.Mobile.Core.DataServices.DTO;

namespace SOLVORO.Mobile.Core.DataServices
{
    /// <summary>
    /// A guest's completed survey: the answer to each question.
    /// </summary>
    public class FullSurveyResponseDTO
    {
        public string SurveyExternalReference { get; set; }

        public string GuestExternalReference { get; set; }

        public DateTime? CompleteDate { get; set; }

        public List<SurveyQuestionResponseDTO> Responses { get; set; } = new List<SurveyQuestionResponseDTO>();
    }

    /// <summary>
    /// The answer to one question: free text, a star rating or the chosen options.
    /// </summary>
    public class SurveyQuestionResponseDTO
    {
        public string QuestionExternalReference { get; set; }

        public string Response { get; set; }

        public double StarRating { get; set; }

        public List<SurveyQuestionAnswerDTO> Answers { get; set; } = new List<SurveyQuestionAnswerDTO>();
    }
}
