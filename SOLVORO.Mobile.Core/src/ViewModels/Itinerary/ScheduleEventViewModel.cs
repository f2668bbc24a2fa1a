/*
 * Copies an activity's details into read-only values for its detail view. It keeps the activity's
 * id and external reference alongside the text, host, RSVP state and whether the guest created it.
 */
using System;
using SOLVORO.Mobile.Data.Entity;
using SOLVORO.Mobile.Data.Enums;

namespace SOLVORO.Mobile.Core.ViewModels.Itinerary
{
    /// <summary>
    /// An activity on the guest's schedule, as its details show it.
    /// </summary>
    public class ScheduleEventViewModel
    {
        public ScheduleEventViewModel(Activity activity)
        {
            Id = activity.Id;
            ExternalReference = activity.ExternalReference;
            Name = activity.Name;
            Description = activity.Description;
            Location = activity.Location;
            HostName = activity.HostName;
            // Start and end are converted from UTC to device time once, here, so a later time-zone
            // change on the device does not alter an instance already built.
            LocalStartDate = ItineraryItemViewModel.ToLocal(activity.StartDate);
            LocalEndDate = ItineraryItemViewModel.ToLocal(activity.EndDate);
            ShowEndTime = activity.ShowEndTime;
            IsUserGenerated = activity.IsUserGenerated;
            // The RSVP mode and the accept and reject dates are copied as stored. Nothing here
            // derives a state from them.
            RsvpMode = activity.RsvpMode;
            RsvpAcceptDate = activity.RsvpAcceptDate;
            RsvpRejectDate = activity.RsvpRejectDate;
        }

        public int Id { get; }

        public string ExternalReference { get; }

        public string Name { get; }

        public string Description { get; }

        public string Location { get; }

        public string HostName { get; }

        public DateTime LocalStartDate { get; }

        public DateTime LocalEndDate { get; }

        public bool ShowEndTime { get; }

        /// <summary>
        /// A personal activity the guest added.
        /// </summary>
        public bool IsUserGenerated { get; }

        public RsvpModeType RsvpMode { get; }

        public DateTime? RsvpAcceptDate { get; }

        public DateTime? RsvpRejectDate { get; }
    }
}
