using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmHelpers;
using MvvmHelpers.Commands;
using SOLVORO.Mobile.Core.DataServices.DTO;
using SOLVORO.Mobile.Core.DataServices.Interfaces;
using SOLVORO.Mobile.Core.Helpers;

namespace SOLVORO.Mobile.Core.ViewModels
{
    /// <summary>
    /// Searching the event's guests by name and checking the one tapped in; a guest who comes
    /// with a party opens the group check-in instead.
    /// </summary>
    public class GuestSearchViewModel : ViewModelBase
    {
        protected readonly IGuestService _guestService;
        private string _searchedGuestName;
        private GuestSearch _selectedGuest;
        private bool _noGuestFound;
        private string _guestListInfo;
        private string _siteIanaTimeZone;

        public GuestSearchViewModel(IGuestService guestService)
        {
            _guestService = guestService;
            FilterNamesCommand = new AsyncCommand<string>(SearchAsync);
            ItemSelectedCommand = new AsyncCommand<object>(SelectAsync);
        }

        public ObservableRangeCollection<GuestSearch> Guests { get; } = new ObservableRangeCollection<GuestSearch>();

        public string SearchedGuestName
        {
            get => _searchedGuestName;
            set => SetProperty(ref _searchedGuestName, value);
        }

        public GuestSearch SelectedGuest
        {
            get => _selectedGuest;
            set => SetProperty(ref _selectedGuest, value);
        }

        /// <summary>
        /// The last search found nobody (the page then offers to create the guest).
        /// </summary>
        public bool NoGuestFound
        {
            get => _noGuestFound;
            set => SetProperty(ref _noGuestFound, value);
        }

        /// <summary>
        /// How many guests are listed and how many of them have checked in.
        /// </summary>
        public string GuestListInfo
        {
            get => _guestListInfo;
            set => SetProperty(ref _guestListInfo, value);
        }

        public ICommand FilterNamesCommand { get; }

        public ICommand ItemSelectedCommand { get; }

        /// <summary>
        /// Called with the guest after each successful check-in.
        /// </summary>
        public Action<GuestSearch> OnCheckinSuccessful { get; set; }

        /// <summary>
        /// Lists the guests whose name or e-mail holds the text (every guest for none).
        /// </summary>
        public async Task SearchAsync(string name)
        {
            if (IsBusy)
                return;

            IsBusy = true;
            try
            {
                var found = await _guestService.SearchGuest(name?.Trim());
                var guests = found.Select(a => new GuestSearch(a)).ToList();
                // A party member who is listed too is the same row, so a group check-in shows on it.
                guests.ForEach(a => a.PartyGuests = a.PartyGuests.Select(p => guests.FirstOrDefault(g => g.ExternalReference == p.ExternalReference) ?? p).ToList());
                // A check-in here or in the group check-in updates the count.
                guests.ForEach(a => a.PropertyChanged += (sender, e) =>
                {
                    if (e.PropertyName == nameof(GuestSearch.HasCheckedIn))
                        UpdateGuestListInfo();
                });
                Guests.ReplaceRange(guests);
                NoGuestFound = Guests.Count == 0;
                UpdateGuestListInfo();
            }
            catch (Exception ex)
            {
                CrashHelper.TrackError(ex);
                IsBusy = false;
                await ShowMessageAsync("HostCheckinPage_SearchFailed", "Common_Error");
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Checks the guest in to the event, or to the activity when one is given, and tells the
        /// host. False when the back end refused it.
        /// </summary>
        public async Task<bool> CheckinAsync(GuestSearch guest, string activityExternalReference)
        {
            IsBusy = true;
            try
            {
                await _guestService.GuestCheckinAsync(new GuestCheckinDTO
                {
                    GuestExternalReference = guest.ExternalReference,
                    ActivityExternalReference = activityExternalReference,
                    CheckinDate = DateTime.UtcNow
                });
            }
            catch (Exception ex)
            {
                CrashHelper.TrackError(ex);
                IsBusy = false;
                await DialogService.ShowAlertAsync(
                    string.Format(LocalisationHelper.TryGetLocalisedTextForKey("HostCheckinPage_CheckinFailed"), ex.Message),
                    LocalisationHelper.TryGetLocalisedTextForKey("Common_Error"), LocalisationHelper.TryGetLocalisedTextForKey("Common_OK"));
                return false;
            }

            if (string.IsNullOrEmpty(activityExternalReference))
                guest.HasCheckedIn = true;

            await SetSiteAsync(guest);
            IsBusy = false;
            OnCheckinSuccessful?.Invoke(guest);
            await DialogService.ShowAlertAsync(
                string.IsNullOrEmpty(guest.Name) ? LocalisationHelper.TryGetLocalisedTextForKey("HostCheckinPage_GuestCheckedIn")
                    : string.Format(LocalisationHelper.TryGetLocalisedTextForKey("HostCheckinPage_NamedGuestCheckedIn"), guest.Name),
                LocalisationHelper.TryGetLocalisedTextForKey("HostCheckinPage_Title"), LocalisationHelper.TryGetLocalisedTextForKey("Common_OK"));
            return true;
        }

        protected Task ShowMessageAsync(string messageKey, string titleKey, params object[] values)
        {
            return DialogService.ShowAlertAsync(string.Format(LocalisationHelper.TryGetLocalisedTextForKey(messageKey), values),
                LocalisationHelper.TryGetLocalisedTextForKey(titleKey), LocalisationHelper.TryGetLocalisedTextForKey("Common_OK"));
        }

        /// <summary>
        /// The tapped (or selected) guest: checked in, or their party offered for a group check-in.
        /// </summary>
        private async Task SelectAsync(object parameter)
        {
            var guest = parameter as GuestSearch ?? SelectedGuest;
            SelectedGuest = null;
            if (guest == null || IsBusy)
                return;

            if (guest.PartyGuests.Any())
                await NavigationService.NavigateToAsync<HostGroupCheckinViewModel>(guest);
            else
                await CheckinAsync(guest, null);
        }

        /// <summary>
        /// The site the guest was checked in at: this event and its time zone.
        /// </summary>
        private async Task SetSiteAsync(GuestSearch guest)
        {
            _siteIanaTimeZone ??= (await _guestService.GetEventUsersAsync()).FirstOrDefault(a => a.Id == Settings.LocalEventUserId)?.EventTimezone;
            guest.SiteId = Settings.EventId;
            guest.SiteIanaTimeZone = _siteIanaTimeZone;
            guest.SiteTimeZone = _siteIanaTimeZone != null && TimeZoneInfo.TryConvertIanaIdToWindowsId(_siteIanaTimeZone, out var windowsId) ? windowsId : _siteIanaTimeZone;
        }

        private void UpdateGuestListInfo()
        {
            GuestListInfo = string.Format(LocalisationHelper.TryGetLocalisedTextForKey("HostCheckinPage_GuestListInfo"), Guests.Count, Guests.Count(a => a.HasCheckedIn));
        }
    }
}
