namespace SOLVORO.Mobile.Core.ViewModels.Surveys
{
    /// <summary>
    /// An answer option of a survey question; mapped from SurveyQuestionOption by name.
    /// </summary>
    public class SurveyQuestionOptionViewModel
    {
    }
}
