using System;
using MvvmHelpers;
using SOLVORO.Mobile.Data.Entity;
using SOLVORO.Mobile.Data.Enums;

namespace SOLVORO.Mobile.Core.ViewModels.Itinerary
{
    /// <summary>
    /// One entry of the itinerary: an activity (EventRowType "Event"), a journey or a stay. The
    /// stored dates are UTC; the Local ones are the device's time.
    /// </summary>
    public class ItineraryItemViewModel : ObservableObject
    {
        public const string EventRow = "Event";
        public const string TravelRow = "Travel";
        public const string AccommodationRow = "Accommodation";

        private bool _isLast;

        /// <summary>
        /// "Event" for an activity; the list opens other rows as arrangements.
        /// </summary>
        public string EventRowType { get; set; }

        /// <summary>
        /// The kind of entry (ActivityType, TravelType or AccommodationType), shown as an icon.
        /// </summary>
        public object EventType { get; set; }

        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }

        public DateTime LocalStartDate => ToLocal(StartDate);

        public DateTime LocalEndDate => ToLocal(EndDate);

        /// <summary>
        /// The day the entry is listed under.
        /// </summary>
        public DateTime LocalStartDay => LocalStartDate.Date;

        public bool ShowEndTime { get; set; }

        /// <summary>
        /// True while the entry is taking place.
        /// </summary>
        public bool IsLive => StartDate <= DateTime.UtcNow && DateTime.UtcNow < EndDate;

        public RsvpModeType RsvpMode { get; set; }

        public DateTime? RsvpAcceptDate { get; set; }

        public DateTime? RsvpRejectDate { get; set; }

        public string Name { get; set; }

        public string Location { get; set; }

        public bool IsShowLocation => !string.IsNullOrEmpty(Location);

        public string Description { get; set; }

        /// <summary>
        /// The last entry of its day, where the timeline ends.
        /// </summary>
        public bool IsLast
        {
            get => _isLast;
            set => SetProperty(ref _isLast, value);
        }

        /// <summary>
        /// The activity's details, for an "Event" row.
        /// </summary>
        public ScheduleEventViewModel ScheduleEventViewModel { get; set; }

        /// <summary>
        /// The journey, for a travel row.
        /// </summary>
        public TravelArrangement TravelArrangement { get; set; }

        /// <summary>
        /// The stay, for an accommodation row.
        /// </summary>
        public AccommodationArrangementViewModel AccommodationArrangement { get; set; }

        public static ItineraryItemViewModel FromActivity(Activity activity)
        {
            return new ItineraryItemViewModel
            {
                EventRowType = EventRow,
                EventType = activity.ActivityType,
                StartDate = activity.StartDate,
                EndDate = activity.EndDate,
                ShowEndTime = activity.ShowEndTime,
                RsvpMode = activity.RsvpMode,
                RsvpAcceptDate = activity.RsvpAcceptDate,
                RsvpRejectDate = activity.RsvpRejectDate,
                Name = activity.Name,
                Location = activity.Location,
                Description = activity.Description,
                ScheduleEventViewModel = new ScheduleEventViewModel(activity)
            };
        }

        public static ItineraryItemViewModel FromTravel(TravelArrangement travel)
        {
            return new ItineraryItemViewModel
            {
                EventRowType = TravelRow,
                EventType = travel.TravelType,
                StartDate = travel.DepartureTime,
                EndDate = travel.ArrivalTime,
                ShowEndTime = true,
                Name = $"{travel.Carrier} {travel.Route}".Trim(),
                Location = $"{travel.DepartureStationCode} - {travel.ArrivalStationCode}",
                Description = $"{travel.DepartureStationDescription} - {travel.ArrivalStationDescription}",
                TravelArrangement = travel
            };
        }

        public static ItineraryItemViewModel FromAccommodation(AccommodationArrangementViewModel accommodation)
        {
            return new ItineraryItemViewModel
            {
                EventRowType = AccommodationRow,
                EventType = accommodation.AccommodationType,
                StartDate = accommodation.ArrivalTime,
                EndDate = accommodation.DepartureTime,
                Name = accommodation.Name,
                Location = accommodation.Address,
                Description = accommodation.FormattedStay,
                AccommodationArrangement = accommodation
            };
        }

        internal static DateTime ToLocal(DateTime utc)
        {
            return DateTime.SpecifyKind(utc, DateTimeKind.Utc).ToLocalTime();
        }
    }
}
