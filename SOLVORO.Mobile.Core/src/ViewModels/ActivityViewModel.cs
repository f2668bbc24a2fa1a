using System;
using SOLVORO.Mobile.Data.Entity;
using SOLVORO.Mobile.Data.Enums;

namespace SOLVORO.Mobile.Core.ViewModels
{
    /// <summary>
    /// An activity of the guest's programme as the pages show it (mapped from Data.Entity.Activity).
    /// </summary>
    public class ActivityViewModel
    {
        public int Id { get; set; }

        public string ExternalReference { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public string Location { get; set; }

        public string LocationExternalReference { get; set; }

        public string LocalImagePath { get; set; }

        public ActivityType ActivityType { get; set; }

        public ActivityDirectionType ShowDirectionType { get; set; }

        /// <summary>
        /// UTC, as the server sends it.
        /// </summary>
        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }

        /// <summary>
        /// The time zone the activity takes place in (an IANA or Windows id).
        /// </summary>
        public string Timezone { get; set; }

        public RsvpModeType RsvpMode { get; set; }

        public DateTime? RsvpAcceptDate { get; set; }

        public DateTime? RsvpRejectDate { get; set; }

        public bool HasRespondedToRsvp => RsvpAcceptDate != null || RsvpRejectDate != null;

        /// <summary>
        /// The start in the activity's time zone (the device's when the zone is unknown), e.g.
        /// "Sun 13 Dec, 19:00".
        /// </summary>
        public string LocalStartDateTime => $"{ToLocalTime(StartDate):ddd d MMM, HH:mm}";

        // Activity detail and bookable activity pages
        public string HostName { get; set; }

        public bool IsPublic { get; set; }

        /// <summary>
        /// A personal activity the guest added; only these can be deleted.
        /// </summary>
        public bool IsUserGenerated { get; set; }

        public bool ShowEndTime { get; set; }

        public string Clothing { get; set; }

        public string Disclaimer { get; set; }

        /// <summary>
        /// The end time in the activity's time zone, e.g. "21:00".
        /// </summary>
        public string LocalEndTime => $"{ToLocalTime(EndDate):HH:mm}";

        /// <summary>
        /// Directions are offered for a known location with a driving or walking direction type.
        /// </summary>
        public bool IsShowDirections => ShowDirectionType != ActivityDirectionType.None && !string.IsNullOrEmpty(LocationExternalReference);

        private DateTime ToLocalTime(DateTime utc)
        {
            utc = DateTime.SpecifyKind(utc, DateTimeKind.Utc);
            try
            {
                if (!string.IsNullOrEmpty(Timezone))
                    return TimeZoneInfo.ConvertTimeFromUtc(utc, TimeZoneInfo.FindSystemTimeZoneById(Timezone));
            }
            catch (Exception ex) when (ex is TimeZoneNotFoundException || ex is InvalidTimeZoneException)
            {
            }

            return utc.ToLocalTime();
        }
    }
}
