using System;
using System.ComponentModel.DataAnnotations;
using Microsoft.EntityFrameworkCore;

namespace SOLVORO.Mobile.Data.Entity
{
    /// <summary>
    /// One entity covers flights, hotels and rental cars; TravelType tells which, and fields for
    /// other types stay empty.
    /// </summary>
    public class TravelArrangement : BaseEntity
    {
        public DateTime DepartureTime { get; set; }
        public DateTime ArrivalTime { get; set; }
        /// <summary>
        /// TotalCost is a string, so it is stored as shown and cannot be summed directly.
        /// </summary>
        public string TotalCost { get; set; }
        public string Carrier { get; set; }
        public string CarrierCode { get; set; }
        public string Route { get; set; }
        public string BookingReference { get; set; }
        public string SeatNumber { get; set; }
        public string DepartureStationDescription { get; set; }
        public string DepartureStationCode { get; set; }
        public string DepartureInstructions { get; set; }
        public string ArrivalInstructions { get; set; }
        public string ArrivalStationDescription { get; set; }
        public string ArrivalStationCode { get; set; }

        // This is a loyalty program identifier
        public string LoyaltyScheme { get; set; }

        // This is the fan's identifier (frequent flier card number, hotel loyalty card number, etc.)
        public string LoyaltySchemeIdentifier { get; set; }


        /// <summary>
        /// TravelType decides which of the grouped fields below apply to a row.
        /// </summary>
        public TravelType TravelType { get; set; }


        // /////////////////////////////////////////////
        // Proposed new fields
        // /////////////////////////////////////////////
        public DateTime? EstimatedDepartureTime { get; set; }
        /// <summary>
        /// ConfirmationReference is held apart from BookingReference, so both can be kept.
        /// </summary>
        public string ConfirmationReference { get; set; }
        /// <summary>
        /// The nullable estimates and actual times stay null until known, separate from the
        /// scheduled DepartureTime and ArrivalTime.
        /// </summary>
        public TimeSpan? EstimatedTravelDuration { get; set; }
        public DateTime? ActualArrivalTime { get; set; }
        public DateTime? ActualDepartureTime { get; set; }
        public string FlightAwareExternalReference { get; set; }
        public bool IsCancelled { get; set; } 
        public string BookingReferenceUri { get; set; }
        public string AirlineLogoPath { get; set; }
        public string LeadPassengers { get; set; }
        /// <summary>
        /// SelectedGuests and LeadPassengers are single strings, so several guests must be packed
        /// into one value.
        /// </summary>
        public string SelectedGuests { get; set; } // Guets selected for this traval arrangement
        /// <summary>
        /// Timezone names are limited to 50 characters; DepartureTime and ArrivalTime carry no zone
        /// of their own.
        /// </summary>
        [StringLength(50)]
        public string DepartureTimezone { get; set; }
        [StringLength(50)]
        public string ArrivalTimezone { get; set; }


        // /////////////////////////////////////////////
        // For hotel
        // /////////////////////////////////////////////
        public DateTime? CheckIn { get; set; }


        // /////////////////////////////////////////////
        // For rental cars
        // /////////////////////////////////////////////
        public string VehicleDescription { get; set; }


        // /////////////////////////////////////////////
        // For flights
        // /////////////////////////////////////////////
        public int Quantity { get; set; }

        /// <summary>
        /// Seat class information that is only descriptive within this booking.  Its sole purpose is to display information in the app, but cannot be used to set the seat type
        /// </summary>
        public string TravelArrangementClass { get; set; }

        /// <summary>
        /// Gate, terminal and baggage claim are flight details and stay empty for other travel
        /// types.
        /// </summary>
        public string DepartureGate { get; set; }
        public string ArrivalGate { get; set; }
        public string BaggageClaim { get; set; }
        public string DepartureTerminal { get; set; }
        public string ArrivalTerminal { get; set; }

        /// <summary>
        /// This is the guests external reference (i.e. the universal way to identify the guest)
        /// </summary>
        public string GuestExternalReference { get; set; }

        //------------- below fields will not come from the client

        //For Mobile V2
        public string LocalTicketDocumentPath { get; set; }


        // /////////////////////////////////////////////
        // For Queahead
        // /////////////////////////////////////////////

        /// <summary>
        /// This is mainly used for Queahead payment, it is the external reference of the parent TravelArrangemnet
        /// </summary>
        public string ParentExternalReference { get; set; }
		/// <summary>
		/// ParentExternalReference links a payment row to its parent arrangement by external
		/// reference, not by database key.
		/// </summary>
		public string CorrelationReference { get; set; }

        public TravelArrangementClassType TravelArrangementClassType { get; set; }
        public TravelArrangementStatus TravelArrangementStatus { get; set; }

        /// <summary>
        /// IsProvisional is separate from TravelArrangementStatus and IsCancelled, so each flag
        /// must be checked on its own.
        /// </summary>
        public bool IsProvisional { get; set; }

        public string ContactName { get; set; }
        public string ContactNumber { get; set; }
    }
}
