namespace SOLVORO.Mobile.Core.ViewModels.Surveys
{
    /// <summary>
    /// A survey question as the survey page shows it; mapped from SurveyQuestion by name.
    /// </summary>
    public class SurveyQuestionViewModel
    {
    }
}
