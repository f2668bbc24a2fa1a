/*
 * Builds the activity detail page in code, binding every view to the page's binding context by
 * property path. Sections show or hide themselves through bindings to view model flags. A loading
 * overlay shares the grid cell with the scroll view, so it draws on top. Only the booking button
 * goes through a handler on the page, which reads the view model through the ViewModel cast, and
 * resources come from the application dictionary by key.
 */
using System;
using SOLVORO.Mobile.Core.Controls;
using SOLVORO.Mobile.Core.Effects;
using SOLVORO.Mobile.Core.Extensions;
using SOLVORO.Mobile.Core.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SOLVORO.Mobile.Core.Pages
{
    /// <summary>
    /// The activity detail screen, bound to EventViewModel: hero image, time, location (tap for
    /// the map), host, description and dress code; the RSVP answer and changing it; check-in
    /// (the QR code for the host, or self check-in); directions; deleting a personal activity;
    /// booking a public one; and the way back to the itinerary.
    /// </summary>
    public class EventPage : ContentPage
    {
        public EventPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Assumes BindingContext is an EventViewModel; any other type makes the cast throw.
        /// </summary>
        private EventViewModel ViewModel => (EventViewModel)BindingContext;

        private void InitializeComponent()
        {
            this.SetBinding(TitleProperty, "Event.Name");
            this.SetDynamicResource(BackgroundColorProperty, "DashboardBackgroundColor");

            var details = new StackLayout { Padding = new Thickness(20), Spacing = 10 };

            var heroImage = new Image { Aspect = Aspect.AspectFill, HeightRequest = 180 };
            heroImage.SetBinding(Image.SourceProperty, "HeroImage");
            heroImage.SetBinding(IsVisibleProperty, new Binding("HeroImage", converter: FindResource<IValueConverter>("NullToBoolConverter")));
            details.Children.Add(heroImage);

            var nameLabel = CreateLabel("BoldLabelStyle", new Binding("Event.Name", converter: FindResource<IValueConverter>("StringCaseConverter"), converterParameter: "u"));
            details.Children.Add(nameLabel);

            var timeLabel = CreateLabel("RegularLabelStyle", new Binding("Event.LocalStartDateTime"));
            details.Children.Add(timeLabel);
            var endTimeLabel = CreateLabel("RegularLabelStyle", new Binding("Event.LocalEndTime", stringFormat: "- {0}"));
            endTimeLabel.SetBinding(IsVisibleProperty, "Event.ShowEndTime");
            details.Children.Add(endTimeLabel);

            var locationRow = new StackLayout { Orientation = StackOrientation.Horizontal, Spacing = 10 };
            locationRow.SetBinding(IsVisibleProperty, new Binding("Event.Location", converter: FindResource<IValueConverter>("StringToBoolConverter")));
            locationRow.Children.Add(CreateIcon(FontAwesomeIcon.FAMapMarkerAlt));
            locationRow.Children.Add(CreateLabel("RegularLabelStyle", new Binding("Event.Location")));
            var locationTap = new TapGestureRecognizer();
            locationTap.SetBinding(TapGestureRecognizer.CommandProperty, "LocationTappedCommand");
            locationRow.GestureRecognizers.Add(locationTap);
            details.Children.Add(locationRow);

            details.Children.Add(CreateOptionalLabel("Event.HostName"));
            details.Children.Add(CreateOptionalLabel("Event.Description"));
            details.Children.Add(CreateOptionalLabel("Event.Clothing"));
            details.Children.Add(CreateOptionalLabel("Event.Disclaimer"));

            // RSVP: the answer given, then the inputs (again while changing attendance).
            var respondedLayout = new StackLayout();
            respondedLayout.SetBinding(IsVisibleProperty, "HasRespondedToRsvp");
            var attendingLabel = CreateLabel("BoldLabelStyle", Localised("EventPage_Attending"));
            attendingLabel.SetBinding(IsVisibleProperty, "IsAttending");
            respondedLayout.Children.Add(attendingLabel);
            var notAttendingLabel = CreateLabel("BoldLabelStyle", Localised("EventPage_NotAttending"));
            notAttendingLabel.SetBinding(IsVisibleProperty, new Binding("IsAttending", converter: FindResource<IValueConverter>("InverseBoolConverter")));
            respondedLayout.Children.Add(notAttendingLabel);
            details.Children.Add(respondedLayout);

            var rsvpInputs = new StackLayout();
            rsvpInputs.SetBinding(IsVisibleProperty, "IsRsvpInputsEnabled");
            var hiddenInputs = new StackLayout();
            hiddenInputs.SetBinding(IsVisibleProperty, new Binding("HideInputs", converter: FindResource<IValueConverter>("InverseBoolConverter")));
            var firstAnswer = CreateRsvpButtons();
            firstAnswer.SetBinding(IsVisibleProperty, new Binding("HasRespondedToRsvp", converter: FindResource<IValueConverter>("InverseBoolConverter")));
            hiddenInputs.Children.Add(firstAnswer);
            var changeLayout = new StackLayout();
            changeLayout.SetBinding(IsVisibleProperty, "HasRespondedToRsvp");
            changeLayout.Children.Add(CreateButton("EventPage_ChangeAttendance", "ChangeAttendanceCommand"));
            var changedAnswer = CreateRsvpButtons();
            changedAnswer.SetBinding(IsVisibleProperty, "IsChangingAttendance");
            changeLayout.Children.Add(changedAnswer);
            hiddenInputs.Children.Add(changeLayout);
            rsvpInputs.Children.Add(hiddenInputs);
            details.Children.Add(rsvpInputs);

            // Check-in: the code the host scans, or the guest's own check-in.
            var hostCheckIn = new StackLayout();
            hostCheckIn.SetBinding(IsVisibleProperty, "IsHostCheckInEnabled");
            hostCheckIn.Children.Add(CreateLabel("RegularLabelStyle", Localised("EventPage_HostCheckIn")));
            var barcode = new Image { AutomationId = "CheckInCode", WidthRequest = 200, HeightRequest = 200, HorizontalOptions = LayoutOptions.Center };
            barcode.SetBinding(Image.SourceProperty, "Barcode");
            hostCheckIn.Children.Add(barcode);
            details.Children.Add(hostCheckIn);

            var selfCheckIn = CreateButton("EventPage_CheckIn", "CheckInCommand");
            selfCheckIn.SetBinding(IsVisibleProperty, "IsSelfCheckInEnabled");
            details.Children.Add(selfCheckIn);

            var directions = CreateButton("MapDetails_GetDirections", "GetDirectionsCommand");
            directions.SetBinding(IsVisibleProperty, "Event.IsShowDirections");
            details.Children.Add(directions);

            var booking = CreateButton("EventPage_Booking", null);
            booking.SetBinding(IsVisibleProperty, "Event.IsPublic");
            booking.Clicked += BookingClicked;
            details.Children.Add(booking);

            var delete = CreateButton("EventPage_Delete", "DeleteCustomActivityCommand");
            delete.SetBinding(IsVisibleProperty, "Event.IsUserGenerated");
            details.Children.Add(delete);

            details.Children.Add(CreateButton("EventPage_GoToItinerary", "GoToItineraryCommand"));

            var grid = new Grid();
            grid.Children.Add(new ScrollView { Content = details });
            var loadingView = new LoadingView();
            loadingView.SetBinding(BindingContextProperty, new Binding("."));
            grid.Children.Add(loadingView);
            Content = grid;
        }

        /// <summary>
        /// A public activity is booked, or left, on its own page.
        /// </summary>
        private async void BookingClicked(object sender, EventArgs e)
        {
            // Nothing happens while no activity is loaded; otherwise its ExternalReference is the
            // navigation parameter.
            if (ViewModel.Event != null)
                await ViewModel.NavigationService.NavigateToAsync<BookableActivityDetailViewModel>(ViewModel.Event.ExternalReference);
        }

        /// <summary>
        /// Built twice, for the first answer and for changing it, so both rows run the same two
        /// commands.
        /// </summary>
        private StackLayout CreateRsvpButtons()
        {
            var layout = new StackLayout { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.Center };
            layout.Children.Add(CreateButton("EventPage_Accept", "AcceptRsvpCommand"));
            layout.Children.Add(CreateButton("EventPage_Reject", "RejectRsvpCommand"));
            return layout;
        }

        private Button CreateButton(string textKey, string commandPath)
        {
            var button = new Button { Style = FindResource<Style>("ButtonStyle") };
            button.SetBinding(Button.TextProperty, Localised(textKey));
            // A null path leaves the command unbound, as for the booking button, which uses
            // Clicked instead.
            if (commandPath != null)
                button.SetBinding(Button.CommandProperty, commandPath);
            return button;
        }

        private Label CreateOptionalLabel(string path)
        {
            var label = CreateLabel("RegularLabelStyle", new Binding(path));
            label.SetBinding(IsVisibleProperty, new Binding(path, converter: FindResource<IValueConverter>("StringToBoolConverter")));
            return label;
        }

        private Label CreateLabel(string styleKey, BindingBase text)
        {
            var label = new Label { Style = FindResource<Style>(styleKey), LineBreakMode = LineBreakMode.WordWrap };
            label.SetValue(NumberOfLinesEffect.ApplyNumberOfLinesProperty, false);
            label.SetBinding(Label.TextProperty, text);
            return label;
        }

        private static FontAwesomeLabel CreateIcon(string icon)
        {
            var label = new FontAwesomeLabel { Text = icon, VerticalOptions = LayoutOptions.Center, FontSize = 20 };
            label.SetValue(FontAwesomeLabel.WeightProperty, FontAwesomeLabel.FontAwesomeWeight.Solid);
            label.SetDynamicResource(Label.TextColorProperty, "DashboardWidgetIconColor");
            return label;
        }

        private static T FindResource<T>(string key) where T : class
        {
            // Yields null when there is no current application, the key is missing or the value is
            // of another type. A null converter leaves the binding unconverted, and a null style
            // keeps the default look.
            return Application.Current != null && Application.Current.Resources.TryGetValue(key, out var value) ? value as T : null;
        }

        private static BindingBase Localised(string key)
        {
            return new CustomLocalisationExtension { Text = key }.ProvideValue(null);
        }
    }
}
