/*
 * Stores one schedule item: timing, place, capacity, host, check-in and RSVP state, reminder text
 * and display options. An activity can belong to one Guest through the nullable GuestId and the
 * Guest reference, and Guest.Activities lists them. Dates are plain DateTime values with the zone
 * held separately in Timezone.
 */
using OA.Mobile.Framework.Data;
using System;

namespace SOLVORO.Mobile.Data.Entity
{
	public class Activity : BaseEntity
	{
		public DateTime StartDate { get; set; }
		public DateTime EndDate { get; set; }
		/// <summary>
		/// Capacity is a plain int that defaults to 0, and IsRestrictedCapacity is a separate flag,
		/// so a stored capacity does not by itself mean the activity is limited.
		/// </summary>
		public int Capacity { get; set; }
		public string HostName { get; set; }
		public string Location { get; set; }
		public string LocationExternalReference { get; set; }
		public bool IsPublic { get; set; }
		public ActivityType ActivityType { get; set; }
		public bool IsHost { get; set; }
		public ActivityTimeType ActivityTimeType { get; set; }
		public string Description { get; set; }
		public string Name { get; set; }
		public string ExternalSystemReference { get; set; }
		public bool IsRestrictedCapacity { get; set; }
		public bool IsEnableCheckin { get; set; }
		public bool IsUserGenerated { get; set; }
        /// <summary>
        /// The remote ImageUrl and the LocalImagePath are separate strings, and nothing here keeps
        /// them in step.
        /// </summary>
        public string ImageUrl { get; set; }
        public CheckinMode CheckinMode { get; set; }
        public string LocalImagePath { get; set; }
        public ActivityDirectionType ShowDirectionType { get; set; }
        /// <summary>
        /// A whole number of minutes that defaults to 0 when unset.
        /// </summary>
        public int ReminderNotificationInMinutes { get; set; }
		public string Timezone { get; set; }
		public string ReminderText { get; set; }
		public string RsvpConfirmationMessage { get; set; }
		/// <summary>
		/// The key is nullable, so an activity can be stored without any guest.
		/// </summary>
		public int? GuestId { get; set; }
		public Guest Guest { get; set; }
        /// <summary>
        /// These three dates are nullable, so null means that no check-in, acceptance or rejection
        /// time is stored.
        /// </summary>
        public DateTime? CheckedInDate { get; set; }
        public DateTime? RsvpAcceptDate { get; set; }
		public DateTime? RsvpRejectDate { get; set; }
		/// <summary>
		/// The RSVP mode, applies only for C015 Rsvp type activities.
		/// </summary>
		public SOLVORO.Mobile.Data.Enums.RsvpModeType RsvpMode { get; set; }
		/// <summary>
		/// The RSVP status, applies only for C015 Rsvp type activities.
		/// </summary>
		public SOLVORO.Mobile.Data.Enums.RsvpStatus RsvpStatus { get; set; }
        public bool ShowEndTime { get; set; }
        /// <summary>
        /// Terms of use
        /// </summary>
        public string Disclaimer { get; set; }
        public string Clothing { get; set; }
    }
}
