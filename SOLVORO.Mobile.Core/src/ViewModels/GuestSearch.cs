using System;
using System.Collections.Generic;
using System.Linq;
using MvvmHelpers;
using SOLVORO.Mobile.Core.DataServices.DTO;
using SOLVORO.Mobile.Core.Helpers;

namespace SOLVORO.Mobile.Core.ViewModels
{
    /// <summary>
    /// A guest row of the host's check-in search: who they are, their groups, when they were last
    /// online, whether they have checked in, their party and the site (event) they belong to.
    /// </summary>
    public class GuestSearch : ObservableObject
    {
        private bool _hasCheckedIn;
        private bool _hasCheckedOut;
        private bool _isSelected;

        public GuestSearch()
        {
        }

        public GuestSearch(GuestSearchDTO dto)
        {
            ExternalReference = dto.ExternalReference;
            Name = $"{dto.FirstName} {dto.LastName}".Trim();
            Email = dto.Email;
            GuestGroups = dto.GroupNames;
            LastOnline = dto.LastOnline;
            HasCheckedIn = dto.IsCheckedIn;
            PartyGuests = dto.PartyGuests?.Select(a => new GuestSearch(a)).ToList() ?? new List<GuestSearch>();
        }

        public string ExternalReference { get; set; }

        public string Name { get; set; }

        public string Email { get; set; }

        public string ProfilePhotoUri { get; set; }

        /// <summary>
        /// The guest's group names, comma separated.
        /// </summary>
        public string GuestGroups { get; set; }

        /// <summary>
        /// When the guest last used the app (UTC), if ever.
        /// </summary>
        public DateTime? LastOnline { get; set; }

        /// <summary>
        /// How long ago the guest was last online, short ("5m", "3h", "2d"), for the badge.
        /// </summary>
        public string BadgeText => Age is TimeSpan age
            ? age.TotalHours < 1 ? $"{(int)age.TotalMinutes}m" : age.TotalDays < 1 ? $"{(int)age.TotalHours}h" : $"{(int)age.TotalDays}d"
            : null;

        /// <summary>
        /// How long ago the guest was last online, in words.
        /// </summary>
        public string HumanizedLocalLastOnline => Age is TimeSpan age
            ? age.TotalMinutes < 1 ? LocalisationHelper.TryGetLocalisedTextForKey("HostCheckinPage_OnlineNow")
            : age.TotalHours < 1 ? string.Format(LocalisationHelper.TryGetLocalisedTextForKey("HostCheckinPage_OnlineMinutesAgo"), (int)age.TotalMinutes)
            : age.TotalDays < 1 ? string.Format(LocalisationHelper.TryGetLocalisedTextForKey("HostCheckinPage_OnlineHoursAgo"), (int)age.TotalHours)
            : string.Format(LocalisationHelper.TryGetLocalisedTextForKey("HostCheckinPage_OnlineDaysAgo"), (int)age.TotalDays)
            : null;

        public bool HasCheckedIn
        {
            get => _hasCheckedIn;
            set => SetProperty(ref _hasCheckedIn, value);
        }

        public bool HasCheckedOut
        {
            get => _hasCheckedOut;
            set => SetProperty(ref _hasCheckedOut, value);
        }

        /// <summary>
        /// Chosen for a group check-in.
        /// </summary>
        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }

        /// <summary>
        /// The guests who come with this guest (their connected itineraries).
        /// </summary>
        public List<GuestSearch> PartyGuests { get; set; } = new List<GuestSearch>();

        public int SiteId { get; set; }

        public string SiteTimeZone { get; set; }

        public string SiteIanaTimeZone { get; set; }

        private TimeSpan? Age => LastOnline is DateTime lastOnline
            ? DateTime.UtcNow - (lastOnline.Kind == DateTimeKind.Unspecified ? DateTime.SpecifyKind(lastOnline, DateTimeKind.Utc) : lastOnline.ToUniversalTime())
            : null;
    }
}
