using SOLVORO.Mobile.Data;
using OA.Mobile.Framework.Data;
using System;
using System.Collections.Generic;

namespace SOLVORO.Mobile.Data.Entity
{
    public class FootballMatch : BaseEntity
    {
        public FootballMatch()
        {
        }

        /// <summary>
        /// ExternalId identifies the match at its data source and is distinct from the local Id.
        /// </summary>
        public int ExternalId { get; set; }

        public DateTime KickoffDate { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Scores are non-nullable and read zero before kickoff, so zero alone does not mean a
        /// match was played.
        /// </summary>
        public int HomeScore { get; set; }

        public int VisitorScore { get; set; }

        /// <summary>
        /// Null means no current minute is known, as before kickoff or after the final whistle.
        /// </summary>
        public int? CurrentMinute { get; set; }

        public bool IsLive { get; set; }

        /// <summary>
        /// {'home':'1','away':'0'}; home = home goals, away = away goals
        /// </summary>
        public string FullTimeScore { get; set; }

        /// <summary>
        /// {'home':'1','away':'0'}; home = home goals, away = away goals
        /// </summary>
        public string HalfTimeScore { get; set; }

        /// <summary>
        /// {'home':'1','away':'0'}; home = home goals, away = away goals
        /// </summary>
        public string ExtraTimeScore { get; set; }

        /// <summary>
        /// Penalty scores are nullable, so null separates "no shootout" from a shootout that ended
        /// 0.
        /// </summary>
        public int? HomePenaltyScore { get; set; }

        public int? VisitorPenaltyScore { get; set; }

        /// <summary>
        /// Display formation info like 4-3-3
        /// </summary>
        public string VisitorTeamFormation { get; set; }

        /// <summary>
        /// Display formation info like 4-3-3
        /// </summary>
        public string HomeTeamFormation { get; set; }

        /// <summary>
        /// Teams, stadium, stage and group are virtual so that an ORM proxy can lazy-load them when
        /// one is configured.
        /// </summary>
        public virtual FootballTeam VisitorTeam { get; set; }

        public virtual FootballStadium Stadium { get; set; }

        public virtual FootballTeam HomeTeam { get; set; }

        public virtual FootballStage Stage { get; set; }

        public virtual FootballGroup Group { get; set; }

        public virtual ICollection<FootballMatchEvent> Events { get; set; }

        public virtual ICollection<FootballMatchLineup> Lineups { get; set; }
    }
}
