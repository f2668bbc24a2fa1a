/*
 * Describes one itinerary activity together with its RSVP, check-in and reminder settings. Its
 * text is held as one ActivityTranslationDTO per culture.
 */
using System;
using System.Collections.Generic;
using SOLVORO.Mobile.Data.Entity;
using SOLVORO.Mobile.Data.Enums;

namespace SOLVORO.Mobile.Core.DataServices.DTO
{
    public class ActivityDTO
    {
        public string ExternalReference { get; set; }

        public bool IsActive { get; set; }

        public DateTime? LastUpdatedDate { get; set; }

        /// <summary>
        /// Start and end are non-nullable and stay DateTime.MinValue if omitted; Timezone is
        /// carried separately as a string.
        /// </summary>
        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }

        public string Timezone { get; set; }

        public int Capacity { get; set; }

        public string HostName { get; set; }

        public string Location { get; set; }

        /// <summary>
        /// Refers to a LocationDTO by its ExternalReference, while Location holds a plain text
        /// value.
        /// </summary>
        public string LocationExternalReference { get; set; }

        public bool IsPublic { get; set; }

        public ActivityType ActivityType { get; set; }

        public string ExternalSystemReference { get; set; }

        public ActivityTimeType ActivityTimeType { get; set; }

        /// <summary>
        /// Capacity is always present as an int; this flag is a separate value beside it.
        /// </summary>
        public bool IsRestrictedCapacity { get; set; }

        public CheckinMode CheckinMode { get; set; }

        public bool IsHost { get; set; }

        public ActivityDirectionType ShowDirectionType { get; set; }

        /// <summary>
        /// Nullable: stays null until the API sends a date.
        /// </summary>
        public DateTime? RsvpAcceptDate { get; set; }

        public DateTime? RsvpRejectDate { get; set; }

        public RsvpModeType RsvpMode { get; set; }

        public RsvpStatus RsvpStatus { get; set; }

        public bool ShowEndTime { get; set; }

        /// <summary>
        /// A count of minutes, so 30 means half an hour.
        /// </summary>
        public int ReminderNotificationInMinutes { get; set; }

        /// <summary>
        /// One entry per culture; Culture on each entry is the key that tells them apart.
        /// </summary>
        public List<ActivityTranslationDTO> Translations { get; set; }
    }

    public class ActivityTranslationDTO
    {
        public string Culture { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public string ImageUrl { get; set; }

        public string ReminderText { get; set; }

        public string RsvpConfirmationMessage { get; set; }

        public string Disclaimer { get; set; }

        public string Clothing { get; set; }
    }
}
