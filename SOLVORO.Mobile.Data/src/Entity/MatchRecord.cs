namespace SOLVORO.Mobile.Data.Entity
{
    /// <summary>
    /// A team's results in a standing: home, away or overall.
    /// </summary>
    public class MatchRecord : BaseEntity
    {
        public int GamesPlayed { get; set; }
        public int Won { get; set; }
        public int Draw { get; set; }
        public int Lost { get; set; }
        public int GoalsScored { get; set; }
        public int GoalsAgainst { get; set; }
        public int Difference { get; set; }
    }
}
