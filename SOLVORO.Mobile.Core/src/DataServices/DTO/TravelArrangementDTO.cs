/*
 * One leg of a guest's travel as the server sends it: scheduled, estimated and actual times,
 * carrier, route and stations, booking, seat and loyalty details, gates, terminals and baggage
 * claim, class, status and contact, with optional parent and correlation references. The issued
 * ticket carries only the URI of an uploaded file.
 */
using System;
using SOLVORO.Mobile.Data.Entity;

namespace SOLVORO.Mobile.Core.DataServices.DTO
{
    public class TravelArrangementDTO
    {
        public string ExternalReference { get; set; }

        /// <summary>
        /// When GuestService syncs connected itineraries, it keeps only arrangements with IsActive
        /// set.
        /// </summary>
        public bool IsActive { get; set; }

        public DateTime? LastUpdatedDate { get; set; }

        public IssuedTicketDTO IssuedTicket { get; set; }

        /// <summary>
        /// DepartureTime and ArrivalTime are not nullable, unlike the estimated and actual times.
        /// The zones are kept apart, in DepartureTimezone and ArrivalTimezone.
        /// </summary>
        public DateTime DepartureTime { get; set; }

        public DateTime ArrivalTime { get; set; }

        /// <summary>
        /// TotalCost is a string, so it holds whatever text the server sends rather than a number.
        /// </summary>
        public string TotalCost { get; set; }

        public string Carrier { get; set; }

        public string CarrierCode { get; set; }

        public string Route { get; set; }

        public string BookingReference { get; set; }

        public string BookingReferenceUri { get; set; }

        public string SeatNumber { get; set; }

        public string DepartureStationDescription { get; set; }

        public string DepartureStationCode { get; set; }

        public string DepartureInstructions { get; set; }

        public string ArrivalInstructions { get; set; }

        public string ArrivalStationDescription { get; set; }

        public string ArrivalStationCode { get; set; }

        public string LoyaltyScheme { get; set; }

        public string LoyaltySchemeIdentifier { get; set; }

        public TravelType TravelType { get; set; }

        public DateTime? EstimatedDepartureTime { get; set; }

        public string ConfirmationReference { get; set; }

        public TimeSpan? EstimatedTravelDuration { get; set; }

        public DateTime? ActualArrivalTime { get; set; }

        public DateTime? ActualDepartureTime { get; set; }

        public string FlightAwareExternalReference { get; set; }

        public bool IsCancelled { get; set; }

        /// <summary>
        /// LeadPassengers and SelectedGuests are single strings, not lists.
        /// </summary>
        public string LeadPassengers { get; set; }

        public string SelectedGuests { get; set; }

        public string DepartureTimezone { get; set; }

        public string ArrivalTimezone { get; set; }

        public DateTime? CheckIn { get; set; }

        public string VehicleDescription { get; set; }

        public int Quantity { get; set; }

        public TravelArrangementClass TravelArrangementClass { get; set; }

        public string DepartureGate { get; set; }

        public string ArrivalGate { get; set; }

        public string BaggageClaim { get; set; }

        public string DepartureTerminal { get; set; }

        public string ArrivalTerminal { get; set; }

        /// <summary>
        /// After mapping a connected itinerary, GuestService overwrites this with the itinerary
        /// guest's own reference.
        /// </summary>
        public string GuestExternalReference { get; set; }

        public string ParentExternalReference { get; set; }

        public string CorrelationReference { get; set; }

        public TravelArrangementClassType TravelArrangementClassType { get; set; }

        public TravelArrangementStatus TravelArrangementStatus { get; set; }

        public bool IsProvisional { get; set; }

        public string ContactName { get; set; }

        public string ContactNumber { get; set; }
    }

    public class IssuedTicketDTO
    {
        public string UploadedFileUri { get; set; }
    }
}
