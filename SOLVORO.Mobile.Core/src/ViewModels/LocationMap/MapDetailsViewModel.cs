/*
 * Loads the location list, then resolves the passed reference first as a single location and,
 * failing that, as a location map. It fills the page's text, image and pins from whichever
 * matched. Without a reference, or when neither matches, the page takes the event name and pins
 * every location. Tapping a pin opens another instance of this page on that pin's reference, which
 * resolves as a single location. Directions open only for a location whose direction type is not
 * None.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmHelpers.Commands;
using SOLVORO.Mobile.Core.DataServices.Interfaces;
using SOLVORO.Mobile.Core.Helpers;
using SOLVORO.Mobile.Data.Entity;
using SOLVORO.Mobile.Data.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Location = SOLVORO.Mobile.Data.Entity.Location;

namespace SOLVORO.Mobile.Core.ViewModels.LocationMap
{
    /// <summary>
    /// A location, or a location map, as MapDetailPage shows it: name, address, description and
    /// hero image, with the locations as the map's pins (from the store, refreshed from the back
    /// end when online), and directions to a single location.
    /// </summary>
    public class MapDetailsViewModel : ViewModelBase
    {
        private readonly ILocationsService _locationsService;
        private Location _location;
        private string _name;
        private string _address;
        private string _description;
        private ImageSource _heroImage;
        private IList<Location> _locations = new List<Location>();

        public MapDetailsViewModel(ILocationsService locationsService)
        {
            _locationsService = locationsService;
            GetDirectionsCommand = new AsyncCommand(GetDirectionsAsync);
            PinTappedCommand = new AsyncCommand<Location>(pin => NavigationService.NavigateToAsync<MapDetailsViewModel>(pin.ExternalReference));
        }

        public string Name
        {
            get => _name;
            set => SetProperty(ref _name, value);
        }

        public string Address
        {
            get => _address;
            set => SetProperty(ref _address, value);
        }

        public string Description
        {
            get => _description;
            set => SetProperty(ref _description, value);
        }

        public ImageSource HeroImage
        {
            get => _heroImage;
            set => SetProperty(ref _heroImage, value);
        }

        /// <summary>
        /// The map's pins.
        /// </summary>
        public IList<Location> Locations
        {
            get => _locations;
            set => SetProperty(ref _locations, value);
        }

        /// <summary>
        /// Directions are offered for a single location with a driving or walking direction type.
        /// </summary>
        public bool IsShowDirections => _location != null && _location.ShowDirectionType != ActivityDirectionType.None;

        public ICommand GetDirectionsCommand { get; }

        /// <summary>
        /// Opens the details of the location of a pin.
        /// </summary>
        public ICommand PinTappedCommand { get; }

        /// <summary>
        /// navigationData is a location's or a location map's external reference; without one the
        /// map shows all the event's locations.
        /// </summary>
        public override async Task InitializeAsync(object navigationData)
        {
            IsBusy = true;
            try
            {
                var reference = navigationData as string;
                // The full list is fetched first, from the back end when online, because the map
                // branch filters it and the no-reference branch shows all of it.
                var locations = (await _locationsService.GetLocations(App.IsOnline)).ToList();
                _location = string.IsNullOrEmpty(reference) ? null : await _locationsService.GetLocationByExternalReference(reference);

                if (_location != null)
                {
                    Name = _location.Name;
                    // Empty address parts are dropped, and postcode and city share one part. For
                    // example, Address1 "1 High St", an empty Address2, postcode "AB1", an empty
                    // city and country "UK" give "1 High St, AB1, UK".
                    Address = string.Join(", ", new[] { _location.Address1, _location.Address2, $"{_location.Postcode} {_location.City}".Trim(), _location.Country }
                        .Where(part => !string.IsNullOrWhiteSpace(part)));
                    Description = _location.Description;
                    // Without a stored hero image path the image is left unset. The path is
                    // relative to the documents folder returned by the platform's path service.
                    if (!string.IsNullOrEmpty(_location.LocalHeroImagePath))
                        HeroImage = ImageSource.FromFile(Path.Combine(DependencyService.Get<IPathService>().GetDocumentsPath(), _location.LocalHeroImagePath));
                    Locations = new List<Location> { _location };
                }
                else
                {
                    var map = string.IsNullOrEmpty(reference) ? null : await _locationsService.GetLocationMap(reference);
                    var pins = map?.Locations?.Select(l => l.ExternalReference).ToList();
                    // A reference that matches neither a location nor a map falls back to the
                    // event name. Because pins then stays null, the page also shows all locations.
                    Name = map?.Name ?? Settings.EventName;
                    Description = map?.Description;
                    // A map whose Locations is null shows every location. Otherwise only the
                    // locations in the list whose external reference the map names appear, so a
                    // named reference that is not in the list is left out.
                    Locations = pins == null ? locations : locations.Where(l => pins.Contains(l.ExternalReference)).ToList();
                }

                Title = Name;
                // IsShowDirections is computed from the field, which has no notifying setter, so
                // the view must be told to re-read it after _location changes.
                OnPropertyChanged(nameof(IsShowDirections));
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

        private async Task GetDirectionsAsync()
        {
            // This is the same check that decides whether directions are offered, so the command
            // does nothing unless a single location with a direction type was loaded.
            if (!IsShowDirections)
                return;

            // The Walking direction type opens walking navigation, and any other type that passed
            // the check opens driving.
            var options = new MapLaunchOptions
            {
                Name = _location.Name,
                NavigationMode = _location.ShowDirectionType == ActivityDirectionType.Walking ? NavigationMode.Walking : NavigationMode.Driving
            };

            try
            {
                await Map.OpenAsync(new Xamarin.Essentials.Location { Latitude = (double)_location.Latitude, Longitude = (double)_location.Longitude }, options);
            }
            catch (Exception)
            {
                // Any failure to open the maps app is reported to the guest with one alert and is
                // not tracked.
                await DialogService.ShowAlertAsync(LocalisationHelper.TryGetLocalisedTextForKey("AccommodationPage_NoAppFoundForMaps"),
                    LocalisationHelper.TryGetLocalisedTextForKey("Common_Error"),
                    LocalisationHelper.TryGetLocalisedTextForKey("Common_OK"));
            }
        }
    }
}
