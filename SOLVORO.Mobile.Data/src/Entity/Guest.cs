/*
 * The central person record for an itinerary: personal and contact details, preferences, external
 * references, and lists of travel, accommodation, activities, documents, requirements, temperature
 * readings and tickets. The constructor creates six of these lists, GuestDocuments gets its list
 * from an initialiser, and Temperatures, Tickets and ConnectedItineraries stay null until they are
 * assigned. A guest can point to another Guest through ConnectingItineraryGuestId and
 * ConnectingItineraryGuest, while ConnectedItineraries holds Guest objects.
 */
using OA.Mobile.Framework.Data;
using System;
using System.Collections;
using System.Collections.Generic;

namespace SOLVORO.Mobile.Data.Entity
{
	public class Guest : BaseEntity
	{
		public Guest()
		{
			// Creating these lists up front lets callers add to them without checking for null;
			// this covers only the six lists set here.
			Activities = new List<Activity>();
			AccommodationArrangements = new List<AccommodationArrangement>();
			TravelArrangements = new List<TravelArrangement>();
			RequiredDocuments = new List<RequiredDocument>();
			SpecialRequirements = new List<SpecialRequirement>();
			TravelRequirements = new List<TravelRequirement>();
		}

		public string Name { get; set; }
		public string Title { get; set; }
		public string FirstName { get; set; }
		public string LastName { get; set; }
		public string Description { get; set; }
		public string PassportNumber { get; set; }
		public string HomeCurrency { get; set; }
		/// <summary>
		/// HomeTimezone and HomeCurrency are free strings, and no value is checked here.
		/// </summary>
		public string HomeTimezone { get; set; }
		public string Nationality { get; set; }
		public string ExternalSystemReference { get; set; }
		public string MeasurementPreference { get; set; }
		public string PreferredLanguage { get; set; }
		public string PhoneNumber { get; set; }
		public string Source { get; set; }
		public string FanId { get; set; }
		public string UserExternalReference { get; set; }
		public string Email { get; set; }
		public string FilghtNumber { get; set; }
		public string SubscriptionExternalReference { get; set; }
		/// <summary>
		/// EventUser also carries an IsPrimaryGuest flag, and nothing here keeps the two flags in
		/// step.
		/// </summary>
		public bool IsPrimaryGuest { get; set; }

		public virtual IList<TravelArrangement> TravelArrangements { get; set; }
		public virtual IList<AccommodationArrangement> AccommodationArrangements { get; set; }
		public virtual IList<Activity> Activities { get; set; }
		public virtual IList<RequiredDocument> RequiredDocuments { get; set; }
		public virtual IList<SpecialRequirement> SpecialRequirements { get; set; }
		public virtual IList<TravelRequirement> TravelRequirements { get; set; }
		public virtual IList<TemperatureReading> Temperatures { get; set; }
		public virtual IList<Ticket> Tickets { get; set; }
        /// <summary>
        /// Unlike the lists above, this one is created by a property initialiser, so it also exists
        /// on a new object.
        /// </summary>
        public virtual IList<GuestDocument> GuestDocuments { get; set; } = new List<GuestDocument>();
        public virtual IList<Guest> ConnectedItineraries { get; set; }
	    /// <summary>
	    /// The key is nullable, so a guest need not be connected to any other itinerary.
	    /// </summary>
	    public int? ConnectingItineraryGuestId { get; set; }
	    public Guest ConnectingItineraryGuest { get; set; }
        public string LocalProfilePhotoPath { get; set; }
        /// <summary>
        /// Null means that no last-online time is stored.
        /// </summary>
        public DateTime? LastOnline { get; set; }
        //comma separated group names
        public string GroupNames { get; set; }
	}
}
