namespace SOLVORO.Mobile.Data.Entity
{
    /// <summary>
    /// Kind of event in a football match.
    /// </summary>
    public enum MatchEventType
    {
        // Values come from the server as numbers.
    }
}
