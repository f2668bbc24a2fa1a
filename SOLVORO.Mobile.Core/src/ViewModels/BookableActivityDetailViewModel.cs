/*
 * Loads one bookable activity by its external reference, maps it into an ActivityViewModel and
 * lets the guest join or leave it. Both commands run through ChangeBookingAsync, which calls the
 * chosen service method and then recomputes IsJoined from the guest record. IsBusy is the shared
 * guard: loading and each change set it, and a change asked for while it is set is ignored.
 * IsJoined is only ever derived by looking for the activity among the guest's activities, not from
 * the service's reply.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using AutoMapper;
using MvvmHelpers.Commands;
using SOLVORO.Mobile.Core.DataServices.Interfaces;
using SOLVORO.Mobile.Core.Helpers;

namespace SOLVORO.Mobile.Core.ViewModels
{
    /// <summary>
    /// A bookable (public) activity: the guest joins or leaves it through the activity service;
    /// a refusal (a full activity, say) is shown as the back end words it. After a change the
    /// guest's programme is refreshed from the back end, so the itinerary follows.
    /// </summary>
    public class BookableActivityDetailViewModel : ViewModelBase
    {
        private readonly IActivityService _activityService;
        private readonly IGuestService _guestService;
        private readonly IMapper _mapper;
        private ActivityViewModel _selectedActivity;
        private bool _isJoined;

        public BookableActivityDetailViewModel(IActivityService activityService, IGuestService guestService, IMapper mapper)
        {
            _activityService = activityService;
            _guestService = guestService;
            _mapper = mapper;
            // Each command hands its service method to ChangeBookingAsync; the string that method
            // returns is not used.
            JoinCommand = new AsyncCommand(() => ChangeBookingAsync(_activityService.JoinActivity));
            LeaveCommand = new AsyncCommand(() => ChangeBookingAsync(_activityService.LeaveActivity));
        }

        public ActivityViewModel SelectedActivity
        {
            get => _selectedActivity;
            set => SetProperty(ref _selectedActivity, value);
        }

        /// <summary>
        /// Whether the activity is on the guest's programme.
        /// </summary>
        public bool IsJoined
        {
            get => _isJoined;
            set => SetProperty(ref _isJoined, value);
        }

        public ICommand JoinCommand { get; }

        public ICommand LeaveCommand { get; }

        /// <summary>
        /// navigationData is the activity's external reference.
        /// </summary>
        public override async Task InitializeAsync(object navigationData)
        {
            IsBusy = true;
            try
            {
                // A non-string parameter makes this cast throw. That, like a failed fetch, is only
                // tracked, so SelectedActivity stays null and both commands then do nothing.
                var activity = await _activityService.GetActivityByExternalReference((string)navigationData);
                SelectedActivity = _mapper.Map<ActivityViewModel>(activity);
                // Here IsJoined comes from the stored guest, with no back-end call.
                await RefreshIsJoinedAsync(false);
            }
            catch (Exception ex)
            {
                CrashHelper.TrackError(ex);
            }
            finally
            {
                IsBusy = false;
            }
        }

        private async Task ChangeBookingAsync(Func<string, Task<string>> change)
        {
            // A second tap during a running change or the initial load is dropped.
            if (SelectedActivity == null || IsBusy)
                return;

            IsBusy = true;
            try
            {
                await change(SelectedActivity.ExternalReference);
                // Offline, the guest is re-read from the store instead of the back end.
                await RefreshIsJoinedAsync(App.IsOnline);
            }
            catch (Exception ex)
            {
                await DialogService.ShowAlertAsync(ex.Message,
                    LocalisationHelper.TryGetLocalisedTextForKey("Common_Error"),
                    LocalisationHelper.TryGetLocalisedTextForKey("Common_OK"));
            }
            finally
            {
                IsBusy = false;
            }
        }

        private async Task RefreshIsJoinedAsync(bool isGetRemoteData)
        {
            var guest = await _guestService.GetGuestById(Settings.GuestReference.ToString(), isGetRemoteData);
            // False when the guest, their activity list or the selected activity is null. For
            // example, a guest holding activities A and B gives true for B.
            IsJoined = guest?.Activities?.Any(a => a.ExternalReference == SelectedActivity?.ExternalReference) == true;
        }
    }
}
