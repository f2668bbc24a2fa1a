/*
 * One team's row in a group table: its Position, Points and Team, plus separate home, away and
 * overall MatchRecord tallies. FootballGroup.Standings holds these rows.
 */
using OA.Mobile.Framework.Data;

namespace SOLVORO.Mobile.Data.Entity
{
    public class FootballTeamStanding : BaseEntity
    {
        /// <summary>
        /// The three initialisers run before the constructor body, so a newly built standing has
        /// all three records non-null until a caller replaces them.
        /// </summary>
        public virtual MatchRecord Home { get; set; } = new MatchRecord();

        public virtual MatchRecord Away { get; set; } = new MatchRecord();

        public virtual MatchRecord Overall { get; set; } = new MatchRecord();

        public FootballTeamStanding()
        {
        }

        public int ExternalId { get; set; }

        public int Position { get; set; }

        public int Points { get; set; }

        public virtual FootballTeam Team { get; set; }
    }
}
