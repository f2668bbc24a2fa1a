/*
 * Carries one accommodation booking of a guest; GuestDTO holds a list of these.
 */
using System;
using SOLVORO.Mobile.Data.Entity;

namespace SOLVORO.Mobile.Core.DataServices.DTO
{
    public class AccommodationArrangementDTO
    {
        public string ExternalReference { get; set; }

        public bool IsActive { get; set; }

        public DateTime? LastUpdatedDate { get; set; }

        public string Name { get; set; }

        public string Address { get; set; }

        /// <summary>
        /// Points at a location by its external reference instead of embedding a LocationDTO.
        /// </summary>
        public string LocationExtRef { get; set; }

        /// <summary>
        /// Non-nullable: if the JSON omits it, the value stays DateTime.MinValue.
        /// </summary>
        public DateTime DepartureTime { get; set; }

        public DateTime ArrivalTime { get; set; }

        /// <summary>
        /// The zone is kept as a separate string beside the arrival and departure times.
        /// </summary>
        public string Timezone { get; set; }

        public string TotalCost { get; set; }

        public RoomType RoomType { get; set; }

        public string RoomTypeName { get; set; }

        public string BookingReference { get; set; }

        public string LoyaltyScheme { get; set; }

        public string LoyaltySchemeIdentifier { get; set; }

        /// <summary>
        /// A single string, not a list of guests.
        /// </summary>
        public string SelectedGuests { get; set; }

        public string Group { get; set; }

        public AccommodationType AccommodationType { get; set; }
    }
}
