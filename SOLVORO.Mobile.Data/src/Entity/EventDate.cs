/*
 * One day of an event, with a StartDate and a nullable CheckinDate.
 */
using System;

namespace SOLVORO.Mobile.Data.Entity
{
    public class EventDate : BaseEntity
    {
        public EventDate()
        {
        }

        public DateTime StartDate { get; set; }

        /// <summary>
        /// Null means that no check-in is recorded for this day.
        /// </summary>
        public DateTime? CheckinDate { get; set; }
    }
}
