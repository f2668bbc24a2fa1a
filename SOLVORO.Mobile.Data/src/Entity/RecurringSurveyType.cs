namespace SOLVORO.Mobile.Data.Entity
{
    /// <summary>
    /// Kind of a recurring survey.
    /// </summary>
    public enum RecurringSurveyType
    {
        // Values come from the server as numbers.
    }
}
