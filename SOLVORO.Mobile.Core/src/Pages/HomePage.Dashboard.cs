/*
 * Builds the home dashboard page, binds it to a new HomePageViewModel and forwards each tap
 * handler to an asynchronous view-model operation. Forecast cells are built in code as a single
 * 55-unit column with four auto-height rows: day, time, overlapping weather icons and temperature.
 * Each cell binds to whatever binding context it receives. Styles and converters are looked up by
 * key, first in the page's resources and then in the application's.
 */
using SOLVORO.Mobile.Core.Controls;
using SOLVORO.Mobile.Core.ViewModels;
using System;
using Xamarin.Forms;

namespace SOLVORO.Mobile.Core.Pages
{
    public partial class HomePage : ContentPage
    {
        public HomePage()
        {
            InitializeComponent();

            // Setting the context after InitializeComponent lets the XAML bindings resolve against
            // this view model.
            BindingContext = new HomePageViewModel();
           
        }

        protected override void OnAppearing()
        {
        }

        /// <summary>
        /// Event handlers must return void, so the awaited task is not returned to the sender, and
        /// an exception from it is raised on the UI synchronization context.
        /// </summary>
        private async void HomeTapped(object sender, EventArgs e)
        {
            await ViewModel.RefreshAsync();
        }

        private async void RateTapped(object sender, EventArgs e)
        {
            await ViewModel.OpenSurveysAsync();
        }

        private async void CompetitionsTapped(object sender, EventArgs e)
        {
            await ViewModel.OpenCompetitionsAsync();
        }

        private async void CalendarTapped(object sender, EventArgs e)
        {
            await ViewModel.OpenItineraryAsync();
        }

        private async void LocationTapped(object sender, EventArgs e)
        {
            await ViewModel.OpenMapAsync();
        }

        private View CreateForecastItem()
        {
            var grid = new Grid { VerticalOptions = LayoutOptions.Start };
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(55) });

            // Both labels bind to the same Day value and differ only in format. In an English
            // culture, a value of Tuesday 14:05 shows "Tue" and "14:05".
            var dayLabel = CreateTimeLabel("{0:ddd}");
            Grid.SetColumn(dayLabel, 0);
            Grid.SetRow(dayLabel, 0);
            grid.Children.Add(dayLabel);

            var timeLabel = CreateTimeLabel("{0:HH:mm}");
            Grid.SetColumn(timeLabel, 0);
            Grid.SetRow(timeLabel, 1);
            grid.Children.Add(timeLabel);

            var iconGrid = new Grid
            {
                WidthRequest = 30,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                HeightRequest = 30
            };
            Grid.SetColumn(iconGrid, 0);
            Grid.SetRow(iconGrid, 2);
            // No row or column is set on these three labels, so they overlap in the 30x30 grid.
            // Each passes its own part string to both converters, so they can show different text
            // and colours from one WeatherIcon value.
            iconGrid.Children.Add(CreateWeatherIcon("b"));
            iconGrid.Children.Add(CreateWeatherIcon("m"));
            iconGrid.Children.Add(CreateWeatherIcon("f"));
            grid.Children.Add(iconGrid);

            var tempLabel = new Label();
            Grid.SetColumn(tempLabel, 0);
            Grid.SetRow(tempLabel, 3);
            tempLabel.SetBinding(Label.TextProperty, new Binding("Temp"));
            // If the key is not found, FindResource returns null and the label keeps its default
            // style.
            tempLabel.Style = FindResource<Style>("WeatherStatStyle");
            grid.Children.Add(tempLabel);

            return grid;
        }

        private Label CreateTimeLabel(string stringFormat)
        {
            var label = new Label();
            label.SetBinding(Label.TextProperty, new Binding("Day", stringFormat: stringFormat));
            label.FontSize = 11;
            label.Style = FindResource<Style>("WeatherStatStyle");
            // Because the font family is set on the label itself, it overrides any font family in
            // WeatherStatStyle and follows later changes to that resource.
            label.SetDynamicResource(Label.FontFamilyProperty, "SubHeadingFontFamily");
            return label;
        }

        private WeatherIconLabel CreateWeatherIcon(string iconPart)
        {
            var icon = new WeatherIconLabel
            {
                VerticalOptions = LayoutOptions.StartAndExpand,
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalTextAlignment = TextAlignment.Start
            };
            icon.SetBinding(Label.TextProperty, new Binding("WeatherIcon", converter: FindResource<IValueConverter>("WeatherIconConverter"), converterParameter: iconPart));
            icon.FontSize = 30;
            icon.SetBinding(Label.TextColorProperty, new Binding("WeatherIcon", converter: FindResource<IValueConverter>("WeatherIconColorConverter"), converterParameter: iconPart));
            return icon;
        }

        /// <summary>
        /// Page resources take precedence over application resources. A value that is found under
        /// the key but has another type yields null and does not fall through to the application
        /// level.
        /// </summary>
        private T FindResource<T>(string key) where T : class
        {
            if (Resources != null && Resources.TryGetValue(key, out object value))
                return value as T;

            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
                return value as T;

            return null;
        }
    }
}
