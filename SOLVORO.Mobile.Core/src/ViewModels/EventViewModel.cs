/*
 * Backs an event detail screen. InitializeAsync passes an external reference to RefreshData, which
 * loads the activity, first from the current guest's activity list and then from the activity
 * service. It maps the activity to an ActivityViewModel and sets the hero image, wallet pass,
 * barcode, check-in flags and RSVP flags from it. Commands handle map navigation, directions,
 * deleting the activity, check-in and RSVP replies, and the RSVP handlers call RefreshData again
 * so the flags follow the server's new state. IsBusy is set true in the constructor and cleared in
 * RefreshData's finally block, so the screen stays busy until the first load ends.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Input;
using SOLVORO.Mobile.Core.DataServices.Interfaces;
using SOLVORO.Mobile.Core.Helpers;
using SOLVORO.Mobile.Core.ViewModels.Itinerary;
using SOLVORO.Mobile.Core.ViewModels.LocationMap;
using SOLVORO.Mobile.Core.Services.Interfaces;
using Xamarin.Forms;
using MvvmHelpers.Commands;
using AutoMapper;
using SOLVORO.Mobile.Data.Entity;
using Xamarin.Essentials;
using SOLVORO.Mobile.Data.Services;
using System.Threading.Tasks;
using System.Net;
using System.Net.Http;
using Activity = SOLVORO.Mobile.Data.Entity.Activity;
using Location = SOLVORO.Mobile.Data.Entity.Location;

namespace SOLVORO.Mobile.Core.ViewModels
{
    /// <summary>
    /// Exposes the loaded activity plus derived flags as bindable properties; every setter raises a
    /// change notification without comparing the old and new values.
    /// </summary>
    public class EventViewModel : ViewModelBase
    {
        private readonly IGuestService _guestService;
        private readonly IActivityService _activityService;
        private readonly ILocationsService _locationService;
        /// <summary>
        /// Protected, so a derived view model can assign it directly, which skips the Event change
        /// notification.
        /// </summary>
        protected ActivityViewModel _event;
        private ImageSource _barcode;
        private IMapper _mapper;
        /// <summary>
        /// RefreshData only ever sets the two check-in flags to true, and a successful
        /// HandleCheckIn sets both to false, so a later refresh will not clear a flag that is
        /// already on.
        /// </summary>
        private bool _isSelfCheckInEnabled;
        private bool _isHostCheckInEnabled;
        private ImageSource _heroImageSource;
        /// <summary>
        /// Holds the value returned by AddToWallet; it is set only for host-based check-in modes
        /// while Passkit is enabled in Settings.
        /// </summary>
        private string _passLocalPath;
        private bool _isRsvpInputsEnabled;
        private bool _hasRespondedToRsvp;
        private bool _isAttending;
        private bool _isChangingAttendance;
        private bool _hideInputs;

        /// <summary>
        /// Starts busy so the view shows a loading state before InitializeAsync has run.
        /// </summary>
        public EventViewModel (IGuestService guestService, ILocationsService locationService, IActivityService activityService, IMapper mapper)
        {
            IsBusy = true;
            _guestService = guestService;
            _activityService = activityService;
            _locationService = locationService;
            _mapper = mapper;
            LocationTappedCommand = new AsyncCommand<object> (HandleLocationTapped);
            GetDirectionsCommand = new AsyncCommand (NavigateToLocation);
            DeleteCustomActivityCommand = new AsyncCommand (DeleteCustomActivity);
            CheckInCommand = new AsyncCommand<object> (HandleCheckIn);
        }

        public override async Task InitializeAsync(object navigationData)
        {
            // navigationData must be a string or null; any other type throws InvalidCastException
            // here, before RefreshData runs.
            string eventId = (string) navigationData;
            await RefreshData (eventId);
        }

        public ActivityViewModel Event
        {
            get { return _event; }
            set
            {
                _event = value;
                RaisePropertyChanged (() => Event);
            }
        }

        public ImageSource HeroImage
        {
            get { return _heroImageSource; }
            set
            {
                _heroImageSource = value;
                RaisePropertyChanged (() => HeroImage);
            }
        }

        public bool IsSelfCheckInEnabled
        {
            get { return _isSelfCheckInEnabled; }
            set
            {
                _isSelfCheckInEnabled = value;
                RaisePropertyChanged (() => IsSelfCheckInEnabled);
            }
        }

        public bool IsHostCheckInEnabled
        {
            get { return _isHostCheckInEnabled; }
            set
            {
                _isHostCheckInEnabled = value;
                RaisePropertyChanged (() => IsHostCheckInEnabled);
            }
        }

        public ImageSource Barcode
        {
            get { return _barcode; }
            set
            {
                _barcode = value;
                RaisePropertyChanged (() => Barcode);
            }
        }

        public ICommand RefreshDataCommand { get; }

        public ICommand GetDirectionsCommand { get; }

        public ICommand DeleteCustomActivityCommand { get; }

        public ICommand LocationTappedCommand { get; }

        public ICommand CheckInCommand { get; }

        public ICommand ScanCommand { get; }


        /// <summary>
        /// Ignores the command parameter and navigates only when the event has a non-empty location
        /// reference, which is passed on as the map page's navigation data.
        /// </summary>
        async Task HandleLocationTapped (object parameter)
        {
            if (Event != null && !string.IsNullOrEmpty(Event.LocationExternalReference))
            {
                await NavigationService.NavigateToAsync<MapDetailsViewModel>(Event.LocationExternalReference);
            }
        }

        /// <summary>
        /// Sends the guest reference, event reference and current UTC time; only a true result
        /// plays the sound and turns off both check-in modes, and a false result changes nothing.
        /// </summary>
        async Task HandleCheckIn (object parameter)
        {
            if (Event != null && !string.IsNullOrEmpty(Event.ExternalReference))
            {
                try
                {
                    bool isCheckedIn = await _guestService.CheckinEventGuest (Settings.GuestReference.ToString(), Event.ExternalReference, DateTime.UtcNow);
                    if (isCheckedIn)
                    {
                        await DependencyService.Get<ISystemSound> ().PlaySystemSound ();
                        IsSelfCheckInEnabled = false;
                        IsHostCheckInEnabled = false;
                    }
                }
                catch (Exception e)
                {
                    // Exceptions are logged and then shown to the user with their raw message in
                    // the alert text.
                    CrashHelper.TrackError (e);
                    await DialogService.ShowAlertAsync (
                        "Error checking in (" + e.Message + ")",
                        "Error",
                        "OK");
                }
            }
        }

        /// <summary>
        /// Works on the local Id rather than the external reference, and cancels the local
        /// notification keyed by the same Id once the delete has completed.
        /// </summary>
        async Task DeleteCustomActivity ()
        {
            IsBusy = true;
            if (Event != null)
            {
                await _activityService.DeleteActivityById (Event.Id);
                DependencyService.Get<INotificationService> ().CancelLocalNotification (Event.Id);
                await NavigationService.NavigateBackAsync (true);
            }

            IsBusy = false;
        }

        public string PassLocalPath
        {
            get { return _passLocalPath; }
            set
            {
                _passLocalPath = value;
                RaisePropertyChanged(() => PassLocalPath);
            }
        }

        // Rsvp Inputs
        public bool IsRsvpInputsEnabled
        {
            get =>_isRsvpInputsEnabled;
            set
            {
                _isRsvpInputsEnabled = value;
                RaisePropertyChanged(() => IsRsvpInputsEnabled);
            }
        }

        public bool HasRespondedToRsvp
        {
            get => _hasRespondedToRsvp;
            set
            {
                _hasRespondedToRsvp = value;
                RaisePropertyChanged(() => HasRespondedToRsvp);
            }
        }

        public bool IsAttending
        {
            get => _isAttending;
            set
            {
                _isAttending = value;
                RaisePropertyChanged(() => IsAttending);
            }
        }

        public bool IsChangingAttendance
        {
            get => _isChangingAttendance;
            set
            {
                _isChangingAttendance = value;
                RaisePropertyChanged(() => IsChangingAttendance);
            }
        }

        public bool HideInputs
        {
            get => _hideInputs;
            set
            {
                _hideInputs = value;
                RaisePropertyChanged(() => HideInputs);
            }
        }

        /// <summary>
        /// Each read of these RSVP command properties builds a new command instance, so a view that
        /// reads the property twice gets two separate commands.
        /// </summary>
        public ICommand AcceptRsvpCommand
        {
            get => new AsyncCommand(AcceptRsvpAsync);
        }

        public ICommand RejectRsvpCommand
        {
            get => new AsyncCommand(RejectRsvpAsync);
        }

        public ICommand ChangeAttendanceCommand
        {
            // Synchronous toggle; it only flips the flag the view uses to show the
            // attendance-change inputs.
            get => new Xamarin.Forms.Command(() => IsChangingAttendance = !IsChangingAttendance);
        }

        public ICommand GoToItineraryCommand
        {
            get => new AsyncCommand(async () =>
            {
                // Navigates to the itinerary first and clears the navigation stack second, the
                // same push-then-clear order the RSVP handlers use.
                await NavigationService.NavigateToAsync(typeof(ItineraryViewModel));
                await NavigationService.ClearNavigationStackAsync();
            });
        }

        /// <summary>
        /// The service returns error text, and null, empty or whitespace counts as success. On
        /// success the inputs are hidden and the stack cleared. On failure the error is shown.
        /// Either way the data is reloaded so the flags match the server.
        /// </summary>
        public async Task AcceptRsvpAsync()
        {
            IsBusy = true;

            if (Event == null)
            {
                IsBusy = false;
                return;
            }

            string result = await _activityService.AcceptActivityRsvpAsync(Event.ExternalReference);

            if (!string.IsNullOrWhiteSpace(result))
                await DialogService.ShowAlertAsync(result, "Error", "OK");
            else
            {
                HideInputs = true;
                await NavigationService.ClearNavigationStackAsync();
            }

            // Reads Event.ExternalReference before RefreshData replaces Event. RefreshData's
            // finally block already clears IsBusy, so the next line repeats that.
            await RefreshData(Event.ExternalReference);
            IsBusy = false;
        }

        /// <summary>
        /// Mirrors AcceptRsvpAsync step for step, differing only in the service call.
        /// </summary>
        public async Task RejectRsvpAsync()
        {
            IsBusy = true;

            if (Event == null)
            {
                IsBusy = false;
                return;
            }

            string result = await _activityService.RejectActivityRsvpAsync(Event.ExternalReference);

            if (!string.IsNullOrWhiteSpace(result))
                await DialogService.ShowAlertAsync(result, "Error", "OK");
            else
            {
                HideInputs = true;
                await NavigationService.ClearNavigationStackAsync();
            }

            await RefreshData(Event.ExternalReference);
            IsBusy = false;
        }

        public async Task NavigateToLocation()
        {
            if (Event != null && Event.LocationExternalReference != null)
            {
                // Looks the location up by reference to get its coordinates and name, since the
                // event holds only the reference.
                Location location = await _locationService.GetLocationByExternalReference(Event.LocationExternalReference);
                if (location != null)
                {
                    // Only the Driving and Walking direction types open a map; any other type
                    // leaves the mode at None, so nothing opens and no message appears.
                    NavigationMode mode = NavigationMode.None;
                    if (Event.ShowDirectionType == ActivityDirectionType.Driving)
                    {
                        mode = NavigationMode.Driving;
                    }
                    else if (Event.ShowDirectionType == ActivityDirectionType.Walking)
                    {
                        mode = NavigationMode.Walking;
                    }

                    try
                    {
                        if (mode != NavigationMode.None)
                        {
                            var options = new MapLaunchOptions {NavigationMode = mode, Name = location.Name};
                            // The entity's coordinates are cast to double because the
                            // Xamarin.Essentials Location takes doubles.
                            await Map.OpenAsync(new Xamarin.Essentials.Location { Latitude = (double)location.Latitude, Longitude = (double)location.Longitude }, options);
                        }
                    }
                    catch
                    {
                        // Any exception from Map.OpenAsync is reported as no maps app being
                        // available, using localised text.
                        await DialogService.ShowAlertAsync(LocalisationHelper.TryGetLocalisedTextForKey("AccommodationPage_NoAppFoundForMaps"),
                            LocalisationHelper.TryGetLocalisedTextForKey("Common_Error"),
                            LocalisationHelper.TryGetLocalisedTextForKey("Common_OK"));
                    }
                }
            }
        }


        public async Task RefreshData (string externalReference)
        {
            try
            {
                try
                {
                    // Disabled up front so the RSVP inputs stay off when the load fails or no
                    // activity is found.
                    IsRsvpInputsEnabled = false;

                    Guest guest = await _guestService.GetGuestById(Settings.GuestReference.ToString(), false);
                    // A null guest or a null activity list yields a null activity, which falls
                    // through to the service lookup below.
                    Activity activity = guest?.Activities?.FirstOrDefault(a => a.ExternalReference == externalReference);

                    if (activity == null)
                        activity = await _activityService.GetActivityByExternalReference(externalReference);

                    // When neither source finds the activity, nothing else is updated and the
                    // previously shown Event and flags remain.
                    if (activity != null)
                    {
                        Event = _mapper.Map<ActivityViewModel>(activity);
                        if (Event != null && !string.IsNullOrEmpty(Event.LocalImagePath))
                        {
                            string path = DependencyService.Get<IPathService>().GetDocumentsPath();

                            if (!string.IsNullOrEmpty(Event.LocalImagePath))
                            {
                                // The image lives under an "activity" folder in the documents
                                // path; for example "x.jpg" resolves to
                                // <documents>/activity/x.jpg. HeroImage is left unchanged when the
                                // event has no local image.
                                string imageUri = Path.Combine(path, "activity", Event.LocalImagePath);
                                HeroImage = ImageSource.FromFile(imageUri);
                            }
                        }

                        // The wallet pass is requested for HostCheckIn or BothKeyAndSelfCheckIn,
                        // and only when Passkit is enabled in Settings.
                        if ((activity.CheckinMode == Data.Entity.CheckinMode.BothKeyAndSelfCheckIn || activity.CheckinMode == Data.Entity.CheckinMode.HostCheckIn) && Settings.IsPasskitEnabled)
                        {
                            PassLocalPath = await _activityService.AddToWallet(activity.ExternalReference, Settings.GuestReference.ToString());
                        }

                        if (activity.CheckinMode == Data.Entity.CheckinMode.HostCheckIn ||
                            activity.CheckinMode == Data.Entity.CheckinMode.BothKeyAndSelfCheckIn)
                        {

                            IBarcode barcodeService = DependencyService.Get<IBarcode>();
                            // The barcode payload is the guest and activity references joined by a
                            // comma after a prefix; guest G and activity A give "checkin=G,A".
                            string checkInCode = $"checkin={Settings.GuestReference},{activity.ExternalReference}";
                            var stream = barcodeService.GenerateBarcodeStream(checkInCode);

                            IsHostCheckInEnabled = true;
                            // The barcode image is assigned through BeginInvokeOnMainThread, which
                            // queues the assignment, so Barcode can change after the rest of this
                            // method has run.
                            Device.BeginInvokeOnMainThread(() =>
                            {
                                Barcode = ImageSource.FromStream(() => { return stream; });
                            });
                        }

                        // BothKeyAndSelfCheckIn matches both this block and the host block above,
                        // turning on both check-in flags.
                        if (activity.CheckinMode == Data.Entity.CheckinMode.SelfCheckIn ||
                            activity.CheckinMode == Data.Entity.CheckinMode.BothKeyAndSelfCheckIn)
                        {
                            IsSelfCheckInEnabled = true;
                        }

                        // Rsvp
                        if (activity.RsvpMode == Data.Enums.RsvpModeType.None)
                            IsRsvpInputsEnabled = false;
                        else if (activity.RsvpMode == Data.Enums.RsvpModeType.AcceptReject &&
                                 (activity.RsvpAcceptDate != null || activity.RsvpRejectDate != null))
                            IsRsvpInputsEnabled = false;
                        else
                            IsRsvpInputsEnabled = true;

                        // The RSVP inputs above are off for None, off for AcceptReject once either
                        // date is set, and on for every other case. Any other mode keeps them on
                        // even after a reply, while HasRespondedToRsvp records whether any reply
                        // exists.
                        HasRespondedToRsvp = activity.RsvpAcceptDate != null || activity.RsvpRejectDate != null;

                        // When both dates are set it returns early, so IsAttending and HideInputs
                        // keep their previous values; the finally block still clears IsBusy.
                        if (activity.RsvpAcceptDate != null && activity.RsvpRejectDate != null)
                            return;

                        // Attendance defaults to whether an acceptance date exists.
                        IsAttending = activity.RsvpAcceptDate != null;

                        // && binds tighter than ||, so this reads as (None with a GuestId) or
                        // IsPublic. A public activity with only a reject date therefore still ends
                        // up with IsAttending true.
                        if (activity.RsvpMode == Data.Enums.RsvpModeType.None && activity.GuestId != null ||
                            activity.IsPublic)
                            IsAttending = true;

                        // HideInputs is only ever set to true here, so a refresh will not show
                        // inputs that are already hidden.
                        if (activity.RsvpMode == Data.Enums.RsvpModeType.AcceptReject &&
                            activity.RsvpRejectDate != null)
                            HideInputs = true;
                    }
                }
                catch (WebException) {
                    // Network failures show a generic alert and are not sent to CrashHelper.
                    await DialogService.ShowAlertAsync("Communication error",
                        "Error",
                        "Ok");
                }
                catch (HttpRequestException)
                {
                    await DialogService.ShowAlertAsync("Communication error",
                        "Error",
                        "Ok");
                }
                catch (Exception ex)
                {
                    // Any other exception is tracked but not shown, so the screen simply keeps
                    // whatever it displayed before.
                    CrashHelper.TrackError(ex);
                }
            }
            finally
            {
                // Runs on every path, including the early return for both RSVP dates and every
                // caught exception.
                IsBusy = false;
            }
        }
    }
}
