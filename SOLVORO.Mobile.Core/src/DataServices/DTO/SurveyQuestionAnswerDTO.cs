namespace SOLVORO.Mobile.Core.DataServices.DTO
{
    /// <summary>
    /// One chosen option of a question's answer.
    /// </summary>
    public class SurveyQuestionAnswerDTO
    {
        public string ExternalReference { get; set; }

        public int? OptionId { get; set; }
    }
}
