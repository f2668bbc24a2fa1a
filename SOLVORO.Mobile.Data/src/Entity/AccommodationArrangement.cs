/*
 * Holds one accommodation booking: property name and address, arrival and departure times with a
 * separate Timezone string, total cost kept as text, the room type as both an enum and a display
 * name, a booking reference and loyalty-scheme details. It inherits its key and sync fields from
 * BaseEntity, and Guest.AccommodationArrangements holds these.
 */
using SOLVORO.Mobile.Core.DataServices.DTO;
using OA.Mobile.Framework.Data;
using System;

namespace SOLVORO.Mobile.Data.Entity
{
	public class AccommodationArrangement : BaseEntity
	{
		public string Name { get; set; }
		public string Address { get; set; }
		public string LocationExtRef { get; set; }
		/// <summary>
		/// Both times are plain DateTime values; nothing here applies Timezone to them, so code
		/// that reads them has to pair the two itself.
		/// </summary>
		public DateTime DepartureTime { get; set; }
		public DateTime ArrivalTime { get; set; }
		public string Timezone { get; set; }
		public string TotalCost { get; set; }
		public RoomType RoomType { get; set; }
		public string RoomTypeName { get; set; }
		public string BookingReference { get; set; }
		public string LoyaltyScheme { get; set; }
		public string LoyaltySchemeIdentifier { get; set; }
		public string SelectedGuests { get; set; }
		public string Group { get; set; }
		public AccommodationType AccommodationType { get; set; }
	}
}
