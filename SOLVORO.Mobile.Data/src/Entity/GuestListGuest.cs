/*
 * A guest-list entry that repeats Guest's personal fields and adds DateRegistered, a
 * ProfilePhotoPath, party details and a Guests collection of further GuestListGuest objects, so
 * entries can nest. It carries none of Guest's itinerary lists, and its constructor creates
 * nothing.
 */
using System.Collections.Generic;

namespace SOLVORO.Mobile.Data.Entity
{
    public class GuestListGuest : BaseEntity
    {
        public GuestListGuest()
        {
        }

        public string Name { get; set; }
        public string Title { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Description { get; set; }
        public string PassportNumber { get; set; }
        public string HomeCurrency { get; set; }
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
        /// <summary>
        /// Null means that no registration date is stored.
        /// </summary>
        public System.DateTime? DateRegistered { get; set; }

        public string FilghtNumber { get; set; }

        public string SubscriptionExternalReference { get; set; }

        public bool IsPrimaryGuest { get; set; }

        public string ProfilePhotoPath { get; set; }

        /// <summary>
        /// This self-referencing collection stays null until it is assigned.
        /// </summary>
        public virtual IList<GuestListGuest> Guests { get; set; }

        /// <summary>
        /// PartyGuests is a single string kept separately from the Guests collection.
        /// </summary>
        public string PartyGuests { get; set; }

        public string PartyName { get; set; }
    }
}
