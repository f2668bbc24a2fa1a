/*
 * A survey with an integer Version, an optional window from AvailableFromDate to ExpiryDate, text
 * fields, a SurveyQuestion collection, a nullable CompleteDate, a thank-you message, and optional
 * links to an EventPolicy and a RecurringSurvey.
 */
using System;
using System.Collections.Generic;

namespace SOLVORO.Mobile.Data.Entity
{
    public class Survey : BaseEntity
    {
        public Survey ()
        {
        }

        public int Version { get; set; }

        public DateTime? AvailableFromDate { get; set; }

        public DateTime? ExpiryDate { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public string Instructions { get; set; }

        /// <summary>
        /// The constructor leaves Questions null.
        /// </summary>
        public ICollection<SurveyQuestion> Questions { get; set; }

        /// <summary>
        /// Null means that no completion time is stored.
        /// </summary>
        public DateTime? CompleteDate { get; set; }

        public string ThankYouMessage { get; set; }

        /// <summary>
        /// The nullable key lets a survey exist without an EventPolicy.
        /// </summary>
        public int? EventPolicyId { get; set; }

        public EventPolicy EventPolicy { get; set; }

        public RecurringSurvey RecurringSurvey { get; set; }
    }
}
