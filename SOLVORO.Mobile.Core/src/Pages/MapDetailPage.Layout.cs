/*
 * Builds MapDetailPage's view tree in code: a scrolling column with the hero image, text labels, a
 * CustomMap, a list of pins and a directions button, with a LoadingView over it. The map and the
 * pin list both take their items from the view model's Locations. Each text label's visibility
 * comes from a converter applied to its own text. Tapping a pin runs the page view model's
 * PinTappedCommand with that location.
 */
using SOLVORO.Mobile.Core.Controls;
using SOLVORO.Mobile.Core.Effects;
using SOLVORO.Mobile.Core.Extensions;
using SOLVORO.Mobile.Core.ViewModels.LocationMap;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SOLVORO.Mobile.Core.Pages
{
    /// <summary>
    /// MapDetailPage's layout, built in code: the hero image, name, address and description of
    /// the location (or location map), the map with its locations as pins, the pins listed below
    /// it (a tap opens that location), and directions.
    /// </summary>
    public partial class MapDetailPage
    {
        private void InitializeComponent()
        {
            this.SetBinding(TitleProperty, nameof(MapDetailsViewModel.Title));
            this.SetDynamicResource(BackgroundColorProperty, "DashboardBackgroundColor");

            var details = new StackLayout { Spacing = 10 };

            var heroImage = new Image { Aspect = Aspect.AspectFill, HeightRequest = 180 };
            heroImage.SetBinding(Image.SourceProperty, nameof(MapDetailsViewModel.HeroImage));
            heroImage.SetBinding(IsVisibleProperty, new Binding(nameof(MapDetailsViewModel.HeroImage), converter: FindResource<IValueConverter>("NullToBoolConverter")));
            details.Children.Add(heroImage);

            var text = new StackLayout { Padding = new Thickness(20, 0), Spacing = 5 };
            text.Children.Add(CreateLabel("BoldLabelStyle", nameof(MapDetailsViewModel.Name)));
            text.Children.Add(CreateLabel("RegularLabelStyle", nameof(MapDetailsViewModel.Address)));
            text.Children.Add(CreateLabel("RegularLabelStyle", nameof(MapDetailsViewModel.Description)));
            details.Children.Add(text);

            var map = new CustomMap { IsShowingUser = true, IsShowMarkerText = true, HeightRequest = 250 };
            map.SetBinding(CustomMap.LocationsProperty, nameof(MapDetailsViewModel.Locations));
            details.Children.Add(map);

            var pins = new StackLayout { Padding = new Thickness(20, 0), Spacing = 5 };
            BindableLayout.SetItemTemplate(pins, new DataTemplate(CreatePin));
            pins.SetBinding(BindableLayout.ItemsSourceProperty, nameof(MapDetailsViewModel.Locations));
            details.Children.Add(pins);

            var directions = new Button { Style = FindResource<Style>("ButtonStyle"), Margin = new Thickness(20) };
            directions.SetBinding(Button.TextProperty, Localised("MapDetails_GetDirections"));
            directions.SetBinding(Button.CommandProperty, nameof(MapDetailsViewModel.GetDirectionsCommand));
            directions.SetBinding(IsVisibleProperty, nameof(MapDetailsViewModel.IsShowDirections));
            details.Children.Add(directions);

            var grid = new Grid();
            grid.Children.Add(new ScrollView { Content = details });
            var loadingView = new LoadingView();
            loadingView.SetBinding(BindingContextProperty, new Binding("."));
            grid.Children.Add(loadingView);
            Content = grid;
        }

        /// <summary>
        /// A pin of the map: its marker, name and address.
        /// </summary>
        private View CreatePin()
        {
            var row = new StackLayout { Orientation = StackOrientation.Horizontal, Spacing = 10 };
            var marker = new FontAwesomeLabel { Text = FontAwesomeIcon.FAMapMarkerAlt, VerticalOptions = LayoutOptions.Center };
            marker.SetValue(FontAwesomeLabel.WeightProperty, FontAwesomeLabel.FontAwesomeWeight.Solid);
            marker.SetDynamicResource(Label.TextColorProperty, "DashboardWidgetIconColor");
            row.Children.Add(marker);
            var labels = new StackLayout { Spacing = 0 };
            labels.Children.Add(CreateLabel("BoldLabelStyle", nameof(Data.Entity.Location.Name)));
            labels.Children.Add(CreateLabel("RegularLabelStyle", nameof(Data.Entity.Location.Address1)));
            row.Children.Add(labels);

            var tap = new TapGestureRecognizer();
            // The row's BindingContext is the Location item, so the command is reached through the
            // page's BindingContext, and the "." parameter binding hands the tapped Location to
            // that command.
            tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext." + nameof(MapDetailsViewModel.PinTappedCommand), source: this));
            tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
            row.GestureRecognizers.Add(tap);
            return row;
        }

        private static Label CreateLabel(string styleKey, string path)
        {
            var label = new Label { Style = FindResource<Style>(styleKey), LineBreakMode = LineBreakMode.WordWrap };
            label.SetValue(NumberOfLinesEffect.ApplyNumberOfLinesProperty, false);
            label.SetBinding(Label.TextProperty, path);
            label.SetBinding(IsVisibleProperty, new Binding(path, converter: FindResource<IValueConverter>("StringToBoolConverter")));
            return label;
        }

        private static T FindResource<T>(string key) where T : class
        {
            // Returns null when there is no current Application, when the key is absent, or when
            // the value is not a T, because as yields null instead of throwing.
            return Application.Current != null && Application.Current.Resources.TryGetValue(key, out var value) ? value as T : null;
        }

        private static BindingBase Localised(string key)
        {
            // The localisation extension is called directly, outside XAML, with no service
            // provider, and its result is used like any other binding.
            return new CustomLocalisationExtension { Text = key }.ProvideValue(null);
        }
    }
}
