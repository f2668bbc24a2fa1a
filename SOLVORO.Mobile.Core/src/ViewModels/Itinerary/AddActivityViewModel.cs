/*
 * Collects a personal activity from the form, checks it, and sends it to the back end with the
 * current guest's id, then returns to the itinerary. The form starts on today from 09:00 to 10:00
 * unless navigation passes a later day. SaveAsync combines each date with its time and validates
 * the entry. While busy, it saves, then either shows the first error or updates the itinerary and
 * navigates back.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmHelpers.Commands;
using SOLVORO.Mobile.Core.DataServices.Interfaces;
using SOLVORO.Mobile.Core.Helpers;

namespace SOLVORO.Mobile.Core.ViewModels.Itinerary
{
    /// <summary>
    /// A personal activity the guest adds to the itinerary: name, start and end, location and
    /// description. It is saved on the back end and in the store.
    /// </summary>
    public class AddActivityViewModel : ViewModelBase
    {
        #region Fields

        private readonly IActivityService _activityService;
        private readonly IGuestService _guestService;
        private string _name;
        private string _location;
        private string _description;
        /// <summary>
        /// The defaults give a one-hour slot today, 09:00 to 10:00, so a guest who only types a
        /// name can save at once.
        /// </summary>
        private DateTime _startDate = DateTime.Today;
        private TimeSpan _startTime = TimeSpan.FromHours(9);
        private DateTime _endDate = DateTime.Today;
        private TimeSpan _endTime = TimeSpan.FromHours(10);

        #endregion

        #region Constructor

        public AddActivityViewModel(IActivityService activityService, IGuestService guestService)
        {
            _activityService = activityService;
            _guestService = guestService;

            Title = LocalisationHelper.TryGetLocalisedTextForKey("AddActivityPage_Title");
            SaveCommand = new AsyncCommand(SaveAsync, _ => !IsBusy);
        }

        #endregion

        #region Properties

        public string Name
        {
            get => _name;
            set => SetProperty(ref _name, value);
        }

        public string Location
        {
            get => _location;
            set => SetProperty(ref _location, value);
        }

        public string Description
        {
            get => _description;
            set => SetProperty(ref _description, value);
        }

        public DateTime StartDate
        {
            get => _startDate;
            set => SetProperty(ref _startDate, value);
        }

        public TimeSpan StartTime
        {
            get => _startTime;
            set => SetProperty(ref _startTime, value);
        }

        public DateTime EndDate
        {
            get => _endDate;
            set => SetProperty(ref _endDate, value);
        }

        public TimeSpan EndTime
        {
            get => _endTime;
            set => SetProperty(ref _endTime, value);
        }

        public ICommand SaveCommand { get; }

        #endregion

        #region Methods

        /// <summary>
        /// A date given as parameter is the day the activity starts and ends on.
        /// </summary>
        public override Task InitializeAsync(object navigationData)
        {
            // A day before today is ignored and the form keeps today, so the itinerary's default
            // date cannot start the form in the past. The time-of-day part of the passed value is
            // dropped.
            if (navigationData is DateTime day && day.Date >= DateTime.Today)
            {
                StartDate = day.Date;
                EndDate = day.Date;
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Checks the entry, saves it and goes back to the itinerary, which then lists it. A
        /// refusal is shown and the page stays.
        /// </summary>
        private async Task SaveAsync()
        {
            // Only the calendar part of each picked date is kept before the picked time is added:
            // 12 May with 09:00 gives 12 May 09:00.
            var start = StartDate.Date + StartTime;
            var end = EndDate.Date + EndTime;
            string error = null;

            if (string.IsNullOrWhiteSpace(Name))
            {
                error = LocalisationHelper.TryGetLocalisedTextForKey("AddActivityPage_NameRequired");
            }
            else if (end < start)
            {
                error = LocalisationHelper.TryGetLocalisedTextForKey("AddActivityPage_EndBeforeStart");
            }
            else
            {
                IsBusy = true;

                try
                {
                    // The stored guest reference is turned into the numeric id the create call
                    // expects. When no id is found, 0 is sent.
                    var guestId = await _guestService.GetGuestIdFromReference(Settings.GuestReference.ToString());

                    // The times are converted to UTC from the device's clock time, and the
                    // device's time-zone id is sent with them. The name is trimmed, while the
                    // description and location go as typed.
                    await _activityService.CreateCustomActivity(guestId ?? 0, start.ToUniversalTime(), end.ToUniversalTime(), Name.Trim(),
                        Description, Location, TimeZoneInfo.Local.Id, 0);
                }
                catch (Exception ex)
                {
                    ex.TrackError();
                    // The exception's message becomes the alert text, so a failed save is reported
                    // like a validation error and the page stays open.
                    error = ex.Message;
                }
                finally
                {
                    // IsBusy is cleared in finally so the busy state ends before any alert
                    // appears, whether the save succeeded or threw.
                    IsBusy = false;
                }
            }

            if (error != null)
            {
                await DialogService.ShowAlertAsync(error, LocalisationHelper.TryGetLocalisedTextForKey("Common_Error"),
                    LocalisationHelper.TryGetLocalisedTextForKey("Common_OK"));
                return;
            }

            await NavigationService.UpdateAsync<ItineraryViewModel>();
            await NavigationService.NavigateBackAsync();
        }

        #endregion
    }
}
