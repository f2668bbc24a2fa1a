using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmHelpers.Commands;
using SOLVORO.Mobile.Core.DataServices.DTO;
using SOLVORO.Mobile.Core.DataServices.Interfaces;
using SOLVORO.Mobile.Core.Helpers;
using SOLVORO.Mobile.Core.Validations;
using Xamarin.Forms;
using ZXing;
using ZXing.Mobile;

namespace SOLVORO.Mobile.Core.ViewModels.Authentication
{
    /// <summary>
    /// SignUpPage's view model: the unique code typed or scanned from the invitation, and the
    /// brand's images shown around it.
    /// </summary>
    public class SignUpViewModel : ViewModelBase
    {
        private string _loginBackgroundImage;
        private string _brandLogo;
        private MobileBarcodeScanningOptions _options;
        private bool _isScanning;
        private bool _isAnalyzing;
        private Result _result;
        private bool _hasMultipleEvents;
        private bool _isShowScanAgain;

        private readonly IGuestService _guestService;
        private readonly ICustomFieldService _customFieldService;

        public SignUpViewModel(IGuestService guestService, ICustomFieldService customFieldService)
        {
            _guestService = guestService;
            _customFieldService = customFieldService;
            UniqueCode = new ValidatableObject<string>();
            UniqueCode.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = LocalisationHelper.TryGetLocalisedTextForKey("SignUpPage_CodeEmpty") });

            RegisterCommand = new AsyncCommand(() => RegisterAsync(), _ => !IsBusy);
            SwitchEventCommand = new AsyncCommand(SwitchEventAsync);
            ReadNFCCommand = new Xamarin.Forms.Command(ReadNfc);
        }

        public string LoginBackgroundImage
        {
            get => _loginBackgroundImage;
            set => SetProperty(ref _loginBackgroundImage, value);
        }

        public string BrandLogo
        {
            get => _brandLogo;
            set => SetProperty(ref _brandLogo, value);
        }

        public MobileBarcodeScanningOptions Options
        {
            get => _options;
            set => SetProperty(ref _options, value);
        }

        /// <summary>
        /// Shows the QR scanner and keeps it scanning.
        /// </summary>
        public bool IsScanning
        {
            get => _isScanning;
            set => SetProperty(ref _isScanning, value);
        }

        public bool IsAnalyzing
        {
            get => _isAnalyzing;
            set => SetProperty(ref _isAnalyzing, value);
        }

        /// <summary>
        /// The scanner's last result (bound two-way).
        /// </summary>
        public Result Result
        {
            get => _result;
            set
            {
                // A QR code the scanner reads registers the same way as a typed code.
                if (SetProperty(ref _result, value) && !string.IsNullOrEmpty(value?.Text))
                {
                    UniqueCode.Value = value.Text;
                    RegisterCommand.Execute(null);
                }
            }
        }

        /// <summary>
        /// The unique code from the guest's invitation.
        /// </summary>
        public ValidatableObject<string> UniqueCode { get; }

        public bool HasMultipleEvents
        {
            get => _hasMultipleEvents;
            set => SetProperty(ref _hasMultipleEvents, value);
        }

        public bool IsShowScanAgain
        {
            get => _isShowScanAgain;
            set => SetProperty(ref _isShowScanAgain, value);
        }

        public ICommand RegisterCommand { get; }

        public ICommand SwitchEventCommand { get; }

        public ICommand ReadNFCCommand { get; }

        /// <summary>
        /// Starts the scanner and offers the event choice when the device holds several events.
        /// </summary>
        public override async Task InitializeAsync(object navigationData)
        {
            Options = new MobileBarcodeScanningOptions();
            IsAnalyzing = true;
            IsScanning = true;
            HasMultipleEvents = (await _guestService.GetEventUsersAsync()).Count > 1;
            ReadNfc();
        }

        /// <summary>
        /// Registers with the code, syncs the guest and goes on to CompleteSignUpPage while
        /// required registration fields are still unanswered, else to the home page. An empty or
        /// refused code shows a message and stays on the page.
        /// </summary>
        private async Task RegisterAsync()
        {
            if (!UniqueCode.Validate())
            {
                await ShowErrorAsync(UniqueCode.Errors.First());
                return;
            }

            if (!App.IsOnline)
            {
                await ShowErrorAsync(LocalisationHelper.TryGetLocalisedTextForKey("SignUpPage_ErrorOffline"));
                return;
            }

            IsBusy = true;
            IsAnalyzing = false;
            try
            {
                var registration = new RegisterDTO { UniqueCode = UniqueCode.Value };
                await _guestService.RegisterAsync(registration);
                await _guestService.GetGuestById(registration.Guest.ExternalReference, true);

                var fields = await _customFieldService.GetAllByEntityTypeAsync(default);
                // Registered: a tag read later (e.g. a host checking a guest in) must not register again.
                MessagingCenter.Unsubscribe<object, string>(this, NfcMessage);
                if (fields.Any(f => f.IsRequired && string.IsNullOrEmpty(registration.Guest.CustomFields?.FirstOrDefault(a => a.ExternalReference == f.ExternalReference)?.Value)))
                {
                    await NavigationService.NavigateToAsync<CompleteSignUpViewModel>(registration.Guest);
                }
                else
                {
                    await NavigationService.InitializeAsync();
                }
            }
            catch (Exception ex)
            {
                ex.TrackError();
                await ShowErrorAsync(ex.Message);
            }
            finally
            {
                IsBusy = false;
                IsAnalyzing = true;
            }
        }

        /// <summary>
        /// Lets the guest pick one of the events registered on this device and opens it.
        /// </summary>
        private async Task SwitchEventAsync()
        {
            var eventUsers = await _guestService.GetEventUsersAsync();
            var chosen = await Application.Current.MainPage.DisplayActionSheet(LocalisationHelper.TryGetLocalisedTextForKey("SignUpPage_ChooseEvent"),
                LocalisationHelper.TryGetLocalisedTextForKey("General_Cancel"), null, eventUsers.Select(a => a.EventName).ToArray());
            var eventUser = eventUsers.FirstOrDefault(a => a.EventName == chosen);

            if (eventUser != null && await _guestService.SetupAdditionalRegisteredEventsAsync(eventUser.EventExternalReference, eventUser.GuestExternalReference))
            {
                await NavigationService.InitializeAsync();
            }
        }

        /// <summary>
        /// Listens for an NFC badge: the code it carries registers like a typed one.
        /// </summary>
        private void ReadNfc()
        {
            IsShowScanAgain = false;
            MessagingCenter.Unsubscribe<object, string>(this, NfcMessage);
            MessagingCenter.Subscribe<object, string>(this, NfcMessage, (sender, code) =>
            {
                MessagingCenter.Unsubscribe<object, string>(this, NfcMessage);
                IsShowScanAgain = true;
                UniqueCode.Value = code;
                RegisterCommand.Execute(null);
            });
        }

        private Task ShowErrorAsync(string message)
        {
            return DialogService.ShowAlertAsync(message, LocalisationHelper.TryGetLocalisedTextForKey("Common_Error"), LocalisationHelper.TryGetLocalisedTextForKey("Common_OK"));
        }

        /// <summary>
        /// The MessagingCenter message that carries an NFC badge's text.
        /// </summary>
        public const string NfcMessage = "NFC";
    }
}
