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
    /// HostGroupCheckinPage's view model: the party of the guest the host tapped (the guest first,
    /// already selected); the host selects who is here and checks them in together.
    /// </summary>
    public class HostGroupCheckinViewModel : ViewModelBase
    {
        private readonly IGuestService _guestService;

        public HostGroupCheckinViewModel(IGuestService guestService)
        {
            _guestService = guestService;
            PartyGuestTappedCommand = new Xamarin.Forms.Command<GuestSearch>(guest => guest.IsSelected = !guest.IsSelected);
            CheckinCommand = new AsyncCommand(CheckinAsync, _ => !IsBusy);
        }

        public ObservableRangeCollection<GuestSearch> PartyGuests { get; } = new ObservableRangeCollection<GuestSearch>();

        public ICommand PartyGuestTappedCommand { get; }

        public ICommand CheckinCommand { get; }

        /// <summary>
        /// navigationData is the tapped guest (a GuestSearch with its party).
        /// </summary>
        public override Task InitializeAsync(object navigationData)
        {
            var guest = (GuestSearch)navigationData;
            Title = string.Format(LocalisationHelper.TryGetLocalisedTextForKey("HostGroupCheckinPage_Title"), guest.Name);
            guest.IsSelected = true;
            PartyGuests.ReplaceRange(new[] { guest }.Concat(guest.PartyGuests));
            return Task.CompletedTask;
        }

        /// <summary>
        /// Checks in every selected guest, then goes back to the search. Stops at the first
        /// refusal, leaving the ones not yet checked in selected.
        /// </summary>
        private async Task CheckinAsync()
        {
            var selected = PartyGuests.Where(a => a.IsSelected).ToList();
            if (!selected.Any())
            {
                await ShowMessageAsync("HostGroupCheckinPage_NoneSelected");
                return;
            }

            IsBusy = true;
            try
            {
                foreach (var guest in selected)
                {
                    await _guestService.GuestCheckinAsync(new GuestCheckinDTO { GuestExternalReference = guest.ExternalReference, CheckinDate = DateTime.UtcNow });
                    guest.HasCheckedIn = true;
                    guest.IsSelected = false;
                }
            }
            catch (Exception ex)
            {
                CrashHelper.TrackError(ex);
                IsBusy = false;
                await ShowMessageAsync("HostCheckinPage_CheckinFailed", ex.Message);
                return;
            }

            IsBusy = false;
            await ShowMessageAsync("HostGroupCheckinPage_CheckedIn", string.Join(", ", selected.Select(a => a.Name)));
            await NavigationService.NavigateBackAsync();
        }

        private Task ShowMessageAsync(string messageKey, params object[] values)
        {
            return DialogService.ShowAlertAsync(string.Format(LocalisationHelper.TryGetLocalisedTextForKey(messageKey), values),
                LocalisationHelper.TryGetLocalisedTextForKey("HostCheckinPage_Title"), LocalisationHelper.TryGetLocalisedTextForKey("Common_OK"));
        }
    }
}
