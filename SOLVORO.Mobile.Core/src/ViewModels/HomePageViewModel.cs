using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using MvvmHelpers;
using MvvmHelpers.Commands;
using SOLVORO.Mobile.Core.DataServices.Interfaces;
using SOLVORO.Mobile.Core.Helpers;
using SOLVORO.Mobile.Core.Models;
using SOLVORO.Mobile.Core.ViewModels.Base;
using SOLVORO.Mobile.Data.Entity;
using SOLVORO.Mobile.Data.Services;
using Xamarin.Forms;

namespace SOLVORO.Mobile.Core.ViewModels
{
    /// <summary>
    /// The guest's dashboard: the menu tabs, the upcoming events of the guest's programme, the
    /// brand's news feed and the forecast for the event's location. Loads what the store holds,
    /// then refreshes from the back end when online.
    /// </summary>
    public class HomePageViewModel : ViewModelBase
    {
        /// <summary>
        /// The view model each menu feature opens, by type name (the pages come with their issues).
        /// </summary>
        private static readonly Dictionary<FeatureType, string> _featureViewModels = new Dictionary<FeatureType, string>
        {
            { FeatureType.Itinerary, "ItineraryViewModel" },
            { FeatureType.Map, "MapDetailsViewModel" },
            { FeatureType.Profile, "ProfileViewModel" },
            { FeatureType.Documents, "DocumentsViewModel" },
            { FeatureType.GuestShare, "GuestShareViewModel" },
            { FeatureType.Tickets, "TicketWalletPageViewModel" },
            { FeatureType.HostCheckin, "HostCheckinViewModel" },
            { FeatureType.HostChat, "HostChatViewModel" }
        };

        private readonly IGuestService _guestService;
        private readonly ITabItemService _tabItemService;
        private readonly ISocialFeedService _socialFeedService;
        private readonly IWeatherService _weatherService;
        private readonly ILocationsService _locationsService;
        private readonly IMapper _mapper;
        private string _weatherLocation;

        public HomePageViewModel()
        {
            _guestService = ViewModelLocator.Resolve<IGuestService>();
            _tabItemService = ViewModelLocator.Resolve<ITabItemService>();
            _socialFeedService = ViewModelLocator.Resolve<ISocialFeedService>();
            _weatherService = ViewModelLocator.Resolve<IWeatherService>();
            _locationsService = ViewModelLocator.Resolve<ILocationsService>();
            _mapper = ViewModelLocator.Resolve<IMapper>();

            Title = Settings.EventName;
            RefreshCommand = new AsyncCommand(RefreshAsync, _ => !IsBusy);
        }

        public ObservableRangeCollection<TabViewMenuItemViewModel> TabItems { get; } = new ObservableRangeCollection<TabViewMenuItemViewModel>();

        /// <summary>
        /// The guest's activities that have not ended, soonest first.
        /// </summary>
        public ObservableRangeCollection<ActivityViewModel> UpcomingEvents { get; } = new ObservableRangeCollection<ActivityViewModel>();

        /// <summary>
        /// The news feed, newest first.
        /// </summary>
        public ObservableRangeCollection<SocialFeedContent> FeedItems { get; } = new ObservableRangeCollection<SocialFeedContent>();

        public ObservableRangeCollection<ForecastInfo> Forecast { get; } = new ObservableRangeCollection<ForecastInfo>();

        /// <summary>
        /// Where the forecast is for.
        /// </summary>
        public string WeatherLocation
        {
            get => _weatherLocation;
            set => SetProperty(ref _weatherLocation, value);
        }

        public override async Task InitializeAsync(object navigationData)
        {
            await LoadAsync(false);

            if (App.IsOnline)
                await LoadAsync(true);
        }

        /// <summary>
        /// Reloads the dashboard from the back end (from the store when offline).
        /// </summary>
        public Task RefreshAsync()
        {
            return LoadAsync(App.IsOnline);
        }

        /// <summary>
        /// Opens the page of a menu tab (the home tab is this page).
        /// </summary>
        public Task OpenTabAsync(TabViewMenuItemViewModel tab)
        {
            if (!_featureViewModels.TryGetValue(tab.Icon, out var viewModelName))
                return Task.CompletedTask;

            // The share page takes its title as the parameter.
            return OpenAsync(viewModelName, tab.Icon == FeatureType.GuestShare ? LocalisationHelper.TryGetLocalisedTextForKey("GuestSharePage_Title") : null);
        }

        /// <summary>
        /// The details of an upcoming event.
        /// </summary>
        public Task OpenEventAsync(ActivityViewModel activity) => OpenAsync("EventViewModel", activity.ExternalReference);

        /// <summary>
        /// The guest's whole programme.
        /// </summary>
        public Task OpenItineraryAsync() => OpenAsync(_featureViewModels[FeatureType.Itinerary]);

        /// <summary>
        /// The event's map.
        /// </summary>
        public Task OpenMapAsync() => OpenAsync(_featureViewModels[FeatureType.Map]);

        /// <summary>
        /// The event's surveys, to rate it.
        /// </summary>
        public Task OpenSurveysAsync() => OpenAsync("SurveysViewModel");

        public Task OpenCompetitionsAsync() => OpenAsync("CompetitionsViewModel");

        /// <summary>
        /// Navigates to the view model of that name; nothing happens while the app has no such
        /// view model, or no page for it.
        /// </summary>
        private async Task OpenAsync(string viewModelName, object parameter = null)
        {
            var viewModelType = typeof(HomePageViewModel).Assembly.GetTypes()
                .FirstOrDefault(a => a.Name == viewModelName && typeof(ViewModelBase).IsAssignableFrom(a));
            if (viewModelType == null)
                return;

            try
            {
                await NavigationService.NavigateToAsync(viewModelType, parameter);
            }
            catch (ArgumentException ex)
            {
                CrashHelper.TrackError(ex);
            }
        }

        private async Task LoadAsync(bool isGetRemoteData)
        {
            if (IsBusy)
                return;

            IsBusy = true;
            try
            {
                // The event cards open activities whose directions read their locations from the store.
                if (isGetRemoteData)
                    await _locationsService.GetLocations(true);

                var guest = await _guestService.GetGuestById(Settings.GuestReference.ToString(), isGetRemoteData);
                Title = Settings.EventName;

                var tabs = (await _tabItemService.GetTabItemsAsync()).Where(a => a.IsVisible).OrderBy(a => a.Type);
                // A host (of one of the guest's activities) also gets the check-in tab.
                if (guest?.Activities?.Any(a => a.IsHost) == true)
                    tabs = tabs.Append(new TabItem { Type = FeatureType.HostCheckin, IsVisible = true })
                        .Append(new TabItem { Type = FeatureType.HostChat, IsVisible = true }) // and the chats
                        .OrderBy(a => a.Type);
                TabItems.ReplaceRange(tabs.Select(a => new TabViewMenuItemViewModel
                {
                    Icon = a.Type,
                    ProfilePhoto = a.Type == FeatureType.Profile && !string.IsNullOrEmpty(Settings.ProfilePhoto)
                        ? ImageSource.FromFile(System.IO.Path.Combine(DependencyService.Get<IPathService>().GetDocumentsPath(), Settings.ProfilePhoto))
                        : null
                }));

                var activities = guest?.Activities.Where(a => a.EndDate >= DateTime.UtcNow).OrderBy(a => a.StartDate).ToList() ?? new List<Activity>();
                UpcomingEvents.ReplaceRange(_mapper.Map<List<ActivityViewModel>>(activities));

                var feed = await _socialFeedService.GetFeedItems(isGetRemoteData);
                FeedItems.ReplaceRange(feed.OrderByDescending(a => a.ContentDate));

                var weather = await _weatherService.GetWeatherInfoAsync("C", isGetRemoteData);
                Forecast.ReplaceRange(weather?.Forecast ?? new List<ForecastInfo>());
                WeatherLocation = (weather as WeatherResponse)?.Location;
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
    }
}
