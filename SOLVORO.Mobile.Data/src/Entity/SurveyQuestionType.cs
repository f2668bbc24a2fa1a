namespace SOLVORO.Mobile.Data.Entity
{
    /// <summary>
    /// Kind of answer a survey question takes.
    /// </summary>
    public enum SurveyQuestionType
    {
        // Values come from the server as numbers.
        // Members: the question types the survey page has a template for.
        MultipleChoice = 0,
        SingleChoice = 1,
        FreeText = 2,
        StarRating = 3,
        NetPromoter = 4
    }
}
