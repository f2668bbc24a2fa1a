/*
 * A tournament stage with an ExternalId, a Name and a RoundName; FootballTournament.Stages lists
 * these.
 */
using OA.Mobile.Framework.Data;

namespace SOLVORO.Mobile.Data.Entity
{
    public class FootballStage : BaseEntity
    {
        public FootballStage()
        {
        }

        public int ExternalId { get; set; }

        public string Name { get; set; }

        public string RoundName { get; set; }
    }
}
