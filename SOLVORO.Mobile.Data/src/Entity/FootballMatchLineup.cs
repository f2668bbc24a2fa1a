/*
 * One player's entry in a match lineup, with name, shirt number, formation slot and position text.
 */
using OA.Mobile.Framework.Data;

namespace SOLVORO.Mobile.Data.Entity
{
    public class FootballMatchLineup : BaseEntity
    {
        public string PlayerName { get; set; }

        public int PlayerNumber { get; set; }

        public int FormationPosition { get; set; }

        public string Position { get; set; }

        /// <summary>
        /// The team can be linked through the nullable TeamId and Team pair, and ExternalTeamId is
        /// a separate int that defaults to 0.
        /// </summary>
        public int? TeamId { get; set; }

        public FootballTeam Team { get; set; }

        public int ExternalTeamId { get; set; }

        public FootballMatchLineup ()
        {
        } 
    }
}
