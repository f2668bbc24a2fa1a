using OA.Mobile.Framework.Data;
using System;

namespace SOLVORO.Mobile.Data.Entity
{
    public class FootballMatchEvent : BaseEntity
    {
        public FootballMatchEvent()
        {
        }

        public string Name { get; set; }

        public MatchEventType Type { get; set; }

        public string PlayerName { get; set; }

        /// <summary>
        /// Minute and ExtraMinute together give the time, e.g. Minute 45 with ExtraMinute 2 is
        /// shown as 45+2.
        /// </summary>
        public int Minute { get; set; }

        /// <summary>
        /// Links the event to a team through the team's ExternalId rather than the local Id.
        /// </summary>
        public int ExternalTeamId { get; set; }

        /// <summary>
        /// Some events will span two minutes e.g. 44 minute + 1 minute for goal time
        /// </summary>
        public int ExtraMinute { get; set; }
    }
}
