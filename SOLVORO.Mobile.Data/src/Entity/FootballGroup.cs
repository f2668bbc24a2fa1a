/*
 * A tournament group with its own ExternalId, a display Order and a Name, holding the
 * FootballTeamStanding rows for its table. The constructor leaves Standings null.
 */
using OA.Mobile.Framework.Data;
using System.Collections.Generic;

namespace SOLVORO.Mobile.Data.Entity
{
    public class FootballGroup : BaseEntity
    {
        public FootballGroup()
        {
        }

        public int ExternalId { get; set; }

        public int Order { get; set; }

        public string Name { get; set; }

        public ICollection<FootballTeamStanding> Standings { get; set; }
    }
}
