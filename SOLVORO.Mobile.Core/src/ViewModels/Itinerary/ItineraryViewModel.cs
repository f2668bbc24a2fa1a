/*
 * Builds the guest's itinerary rows from the stored guest record: activities, journeys and stays
 * are merged into one list, sorted by start time, and the last row of each local day is marked.
 * Loading runs first from the store and, when online, again from the back end. The add command
 * opens the activity form on DefaultDate.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmHelpers.Commands;
using SOLVORO.Mobile.Core.DataServices.Interfaces;
using SOLVORO.Mobile.Core.Helpers;
using SOLVORO.Mobile.Data.Entity;

namespace SOLVORO.Mobile.Core.ViewModels.Itinerary
{
    /// <summary>
    /// The guest's itinerary: activities, journeys and stays from the store, by day; refreshed
    /// from the back end when online.
    /// </summary>
    public class ItineraryViewModel : ViewModelBase
    {
        #region Fields

        private readonly IGuestService _guestService;
        private readonly ILocationsService _locationsService;
        private ObservableCollection<ItineraryItemViewModel> _itineraryItems = new ObservableCollection<ItineraryItemViewModel>();
        private bool _allowSwiping;
        private DateTime _defaultDate = DateTime.Today;

        #endregion

        #region Constructor

        public ItineraryViewModel(IGuestService guestService, ILocationsService locationsService)
        {
            _guestService = guestService;
            _locationsService = locationsService;

            Title = LocalisationHelper.TryGetLocalisedTextForKey("ItineraryPage_Title");
            // Pull-to-refresh always asks the back end, refreshing the locations first and then
            // the guest.
            RefreshCommand = new AsyncCommand(() => LoadAsync(true));
            AddActivityCommand = new AsyncCommand(() => NavigationService.NavigateToAsync<AddActivityViewModel>(DefaultDate));
        }

        #endregion

        #region Properties

        /// <summary>
        /// The entries in time order; the list groups them by LocalStartDay.
        /// </summary>
        public ObservableCollection<ItineraryItemViewModel> ItineraryItems
        {
            get => _itineraryItems;
            set => SetProperty(ref _itineraryItems, value);
        }

        public bool AllowSwiping
        {
            get => _allowSwiping;
            set => SetProperty(ref _allowSwiping, value);
        }

        /// <summary>
        /// The day last opened, which a new activity starts on.
        /// </summary>
        public DateTime DefaultDate
        {
            get => _defaultDate;
            set => SetProperty(ref _defaultDate, value);
        }

        public ICommand AddActivityCommand { get; }

        #endregion

        #region Methods

        /// <summary>
        /// Shows the stored itinerary, then the back end's when online.
        /// </summary>
        public override async Task InitializeAsync(object navigationData)
        {
            await LoadAsync(false);

            if (App.IsOnline)
            {
                // The stored pass runs even when online, so the list fills before the network call
                // returns. This second pass then replaces the whole list with the back end's data.
                await LoadAsync(true);
            }
        }

        private async Task LoadAsync(bool isGetRemoteData)
        {
            IsBusy = true;

            try
            {
                if (isGetRemoteData)
                {
                    // The entries name their locations by reference; the stay's map needs them stored.
                    await _locationsService.GetLocations(true);
                }

                var guest = await _guestService.GetGuestById(Settings.GuestReference.ToString(), isGetRemoteData);

                // When no guest comes back, or loading throws, the list already shown is left as
                // it was. Errors are only tracked.
                if (guest != null)
                {
                    // A new collection is assigned rather than the old one edited, so the list is
                    // rebuilt once per load through the property's change notification.
                    ItineraryItems = new ObservableCollection<ItineraryItemViewModel>(await CreateItemsAsync(guest));
                }
            }
            catch (Exception ex)
            {
                ex.TrackError();
            }
            finally
            {
                IsBusy = false;
            }
        }

        private async Task<List<ItineraryItemViewModel>> CreateItemsAsync(Guest guest)
        {
            var items = guest.Activities.Select(ItineraryItemViewModel.FromActivity)
                .Concat(guest.TravelArrangements.Select(ItineraryItemViewModel.FromTravel))
                .ToList();

            foreach (var accommodation in guest.AccommodationArrangements)
            {
                // Each stay's location is fetched one at a time. A stay without a location
                // reference gets null, which its view model turns into an empty pin list.
                var location = string.IsNullOrEmpty(accommodation.LocationExtRef) ? null : await _locationsService.GetLocationByExternalReference(accommodation.LocationExtRef);
                items.Add(ItineraryItemViewModel.FromAccommodation(new AccommodationArrangementViewModel(accommodation, location)));
            }

            // Sorting uses the UTC start dates. Entries with the same start keep their merge
            // order: activities, then journeys, then stays.
            items = items.OrderBy(a => a.StartDate).ToList();

            // Because the list is already sorted, the last item of each local day is the one that
            // starts latest. For example, with an activity at 09:00 and a stay arriving at 15:00
            // on the same day, the stay is marked IsLast.
            foreach (var day in items.GroupBy(a => a.LocalStartDay))
            {
                day.Last().IsLast = true;
            }

            return items;
        }

        #endregion
    }
}
