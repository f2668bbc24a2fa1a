/*
 * The top of the football data: a named tournament with an ExternalId and collections of stages,
 * groups, matches and teams. The constructor leaves all four collections null until they are
 * assigned.
 */
using OA.Mobile.Framework.Data;
using System.Collections.Generic;

namespace SOLVORO.Mobile.Data.Entity
{
    public class FootballTournament : BaseEntity
    {
        public FootballTournament()
        {
        }

        public string Name { get; set; }

        public int ExternalId { get; set; }

        public virtual ICollection<FootballStage> Stages { get; set; }

        public virtual ICollection<FootballGroup> Groups { get; set; }

        public virtual ICollection<FootballMatch> Matches { get; set; }

        public virtual ICollection<FootballTeam> Teams { get; set; }
    }
}
