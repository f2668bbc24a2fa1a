namespace SOLVORO.Mobile.Data.Entity
{
    /// <summary>
    /// Kind of answer a survey question takes.
    /// </summary>
    public enum SurveyQuestionType
    {
        // Values come from the server as numbers.
    }
}
