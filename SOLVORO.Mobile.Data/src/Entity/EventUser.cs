/*
 * Holds the user's membership of one event: subscription, user and guest references, the event's
 * name, dates and timezone, check-in settings, navbar colours and logo, the chat display name,
 * terms text, an access token with an optional expiry, and the EventDates collection. The empty
 * constructor leaves EventDates null.
 */
using OA.Mobile.Framework.Data;
using System;
using System.Collections.Generic;

namespace SOLVORO.Mobile.Data.Entity
{
    public class EventUser : BaseEntity
    {
        public EventUser()
        {
        }

        public string SubscriptionExternalReference { get; set; }

        public string UniqueCode { get; set; }

        public string Username { get; set; }

        public string EventName { get; set; }

        public bool IsActive { get; set; }

        public string EventExternalReference { get; set; }

        /// <summary>
        /// The start and end dates are plain DateTime values, and EventTimezone is a separate
        /// string that nothing here applies to them.
        /// </summary>
        public DateTime EventStartDate { get; set; }

        public DateTime EventEndDate { get; set; }

        public string EventTimezone { get; set; }

        public string UserExternalReference { get; set; }

        public bool IsPrimaryGuest { get; set; }

        public bool IsCheckinEnabled { get; set; }

        /// <summary>
        /// This is not nullable, unlike EventDate.CheckinDate, so when no date is set it holds
        /// DateTime.MinValue rather than null.
        /// </summary>
        public DateTime CheckinDate { get; set; }

        /// <summary>
        /// The colours are free strings, and no format is checked here.
        /// </summary>
        public string NavbarBackgroundColor { get; set; }

        public string NavbarTextColor { get; set; }

        public string NavbarLogoUri { get; set; }

        public string GuestExternalReference { get; set; }

        public string ChatDisplayName { get; set; }

        /// <summary>
        /// Terms of use
        /// </summary>
        public string DisclaimerText { get; set; }

        public string AccessToken { get; set; }

        /// <summary>
        /// A space for app to store custom info like theme options etc
        /// </summary>
        public string AppConfiguration { get; set; }

        /// <summary>
        /// Null means that no expiry is stored for AccessToken.
        /// </summary>
        public DateTime? AccessTokenExpiry { get; set; }

        public ICollection<EventDate> EventDates { get; set; }
    }
}
