/*
 * Copies one stored stay and its optional location into read-only values for display, converting
 * the UTC arrival and departure to device time through ItineraryItemViewModel.ToLocal. The
 * itinerary builds one per stay and wraps it in an itinerary row, and the stay's view binds to it.
 * Its only action opens the device's maps app at the hotel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using MvvmHelpers.Commands;
using SOLVORO.Mobile.Core.Helpers;
using SOLVORO.Mobile.Data.Entity;
using Xamarin.Essentials;

namespace SOLVORO.Mobile.Core.ViewModels.Itinerary
{
    /// <summary>
    /// A stay, as AccommodationArrangementView shows it: the hotel, the nights, the room, and
    /// the hotel's location on a map with directions to it.
    /// </summary>
    public class AccommodationArrangementViewModel
    {
        public AccommodationArrangementViewModel(AccommodationArrangement accommodation, Data.Entity.Location location)
        {
            Name = accommodation.Name;
            Address = accommodation.Address;
            ArrivalTime = accommodation.ArrivalTime;
            DepartureTime = accommodation.DepartureTime;
            AccommodationType = accommodation.AccommodationType;
            RoomTypeName = accommodation.RoomTypeName;
            BookingReference = accommodation.BookingReference;
            SelectedGuests = accommodation.SelectedGuests;
            Location = location;
            // The map binds to a list of pins, so a stay without a known location gets an empty
            // list rather than null, and a stay with a location gets exactly that one pin.
            Locations = location == null ? new List<Data.Entity.Location>() : new List<Data.Entity.Location> { location };
            GetDirectionsCommand = new AsyncCommand(GetDirectionsAsync);
        }

        public string Name { get; }

        public string Address { get; }

        public DateTime ArrivalTime { get; }

        public DateTime DepartureTime { get; }

        public AccommodationType AccommodationType { get; }

        public DateTime LocalArrivalDate => ItineraryItemViewModel.ToLocal(ArrivalTime);

        public DateTime LocalDepartureDate => ItineraryItemViewModel.ToLocal(DepartureTime);

        /// <summary>
        /// The days of the stay, e.g. "Mon 12 May - Thu 15 May".
        /// </summary>
        public string FormattedStay => $"{LocalArrivalDate:ddd d MMM} - {LocalDepartureDate:ddd d MMM}";

        /// <summary>
        /// Counts calendar days between the local dates and ignores clock times: arrival 12 May
        /// 15:00 and departure 15 May 11:00 give 3. A departure before the arrival gives 0 instead
        /// of a negative count.
        /// </summary>
        public int NumberOfNights => Math.Max(0, (LocalDepartureDate.Date - LocalArrivalDate.Date).Days);

        public string RoomTypeName { get; }

        public string BookingReference { get; }

        public string SelectedGuests { get; }

        /// <summary>
        /// The hotel's location, when the store knows it.
        /// </summary>
        public Data.Entity.Location Location { get; }

        public IList<Data.Entity.Location> Locations { get; }

        public ICommand GetDirectionsCommand { get; }

        /// <summary>
        /// Always asks for driving directions. A failure to open the maps app is tracked and is not
        /// shown to the guest.
        /// </summary>
        private async System.Threading.Tasks.Task GetDirectionsAsync()
        {
            try
            {
                await Map.OpenAsync(new Xamarin.Essentials.Location { Latitude = (double)Location.Latitude, Longitude = (double)Location.Longitude },
                    new MapLaunchOptions { Name = Name, NavigationMode = NavigationMode.Driving });
            }
            catch (Exception ex)
            {
                ex.TrackError();
            }
        }
    }
}
