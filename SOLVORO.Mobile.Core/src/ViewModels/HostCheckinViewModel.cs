using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmHelpers.Commands;
using SOLVORO.Mobile.Core.DataServices.DTO;
using SOLVORO.Mobile.Core.DataServices.Interfaces;
using SOLVORO.Mobile.Core.Helpers;
using SOLVORO.Mobile.Core.ViewModels.Authentication;
using Syncfusion.XForms.TabView;
using Xamarin.Forms;
using ZXing;

namespace SOLVORO.Mobile.Core.ViewModels
{
    /// <summary>
    /// HostCheckinPage's view model: a host checks guests in at the door by searching their name,
    /// by scanning their check-in code or by reading their NFC tag, and creates a guest who is not
    /// on the list.
    /// </summary>
    public class HostCheckinViewModel : GuestSearchViewModel
    {
        private const string CheckinCodePrefix = "checkin=";
        private const int QrScannerTab = 1;
        private const int NfcScannerTab = 2;

        private bool _isScanning;
        private int _selectedTab;

        public HostCheckinViewModel(IGuestService guestService) : base(guestService)
        {
            CreateGuestCommand = new AsyncCommand<string>(CreateGuestAsync);
            TabItemTappedCommand = new Xamarin.Forms.Command<TabItemTappedEventArgs>(OnTabItemTapped);
            ScanResultCommand = new AsyncCommand<Result>(result => CheckinByCodeAsync(result?.Text));
        }

        /// <summary>
        /// The QR scanner tab is open and its camera is reading.
        /// </summary>
        public bool IsScanning
        {
            get => _isScanning;
            set => SetProperty(ref _isScanning, value);
        }

        public ICommand CreateGuestCommand { get; }

        public ICommand TabItemTappedCommand { get; }

        public ICommand ScanResultCommand { get; }

        /// <summary>
        /// Opens on every guest of the event.
        /// </summary>
        public override Task InitializeAsync(object navigationData)
        {
            return SearchAsync(null);
        }

        /// <summary>
        /// Checks in the guest a scanned code or an NFC tag names: a guest's activity check-in code
        /// ("checkin=guest,activity") checks them in to that activity, else the text is the guest's
        /// unique code and checks them in to the event.
        /// </summary>
        public async Task CheckinByCodeAsync(string code)
        {
            if (string.IsNullOrWhiteSpace(code) || IsBusy)
                return;

            IsScanning = false;
            code = code.Trim();
            if (code.StartsWith(CheckinCodePrefix, StringComparison.OrdinalIgnoreCase))
            {
                var references = code.Substring(CheckinCodePrefix.Length).Split(',');
                var guest = Guests.FirstOrDefault(a => a.ExternalReference == references[0]) ?? new GuestSearch { ExternalReference = references[0] };
                await CheckinAsync(guest, references.Length > 1 ? references[1] : null);
            }
            else
            {
                HostCheckinSearchDTO found = null;
                try
                {
                    IsBusy = true;
                    found = await _guestService.SearchGuestByUniqueCodeAsync(code);
                }
                catch (HttpRequestException ex) when (ex.StatusCode == HttpStatusCode.NotFound)
                {
                }
                catch (Exception ex)
                {
                    CrashHelper.TrackError(ex);
                }
                finally
                {
                    IsBusy = false;
                }

                if (found == null)
                    await ShowMessageAsync("HostCheckinPage_UnknownCode", "Common_Error", code);
                else
                    await CheckinAsync(Guests.FirstOrDefault(a => a.ExternalReference == found.ExternalReference) ?? new GuestSearch(found), null);
            }

            IsScanning = _selectedTab == QrScannerTab;
        }

        /// <summary>
        /// The QR tab starts the scanner, the NFC tab listens for tags, the search tab stops both.
        /// </summary>
        private void OnTabItemTapped(TabItemTappedEventArgs args)
        {
            _selectedTab = args?.TabItem?.TabIndex ?? 0;
            IsScanning = _selectedTab == QrScannerTab;

            MessagingCenter.Unsubscribe<object, string>(this, SignUpViewModel.NfcMessage);
            if (_selectedTab == NfcScannerTab)
                MessagingCenter.Subscribe<object, string>(this, SignUpViewModel.NfcMessage, async (sender, code) => await CheckinByCodeAsync(code));
        }

        /// <summary>
        /// Creates the guest the search did not find, from the name searched ("first last"), and
        /// lists them.
        /// </summary>
        private async Task CreateGuestAsync(string name)
        {
            var names = (name ?? "").Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
            if (names.Length < 2)
            {
                await ShowMessageAsync("HostCheckinPage_CreateGuestNameRequired", "HostCheckinPage_CreateGuest");
                return;
            }

            if (IsBusy)
                return;

            IsBusy = true;
            try
            {
                await _guestService.CreateGuestAsync(new GuestDTO { FirstName = names[0], LastName = names[1].Trim() });
            }
            catch (Exception ex)
            {
                CrashHelper.TrackError(ex);
                IsBusy = false;
                await ShowMessageAsync("HostCheckinPage_CreateGuestFailed", "Common_Error", ex.Message);
                return;
            }

            IsBusy = false;
            await SearchAsync(name);
        }
    }
}
