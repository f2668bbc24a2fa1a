/*
 * Builds, in code, a modal page for one scheduled activity. It shows the name, a time line, the
 * location and host when present, and the description, followed by a details button and a close
 * button. The details button closes the modal and then asks the INavigationService from
 * ViewModelLocator for the EventViewModel, passing the activity's ExternalReference.
 */
using SOLVORO.Mobile.Core.Helpers;
using SOLVORO.Mobile.Core.ViewModels.Itinerary;
using Xamarin.Forms;
using SOLVORO.Mobile.Core.Services;
using SOLVORO.Mobile.Core.ViewModels;
using SOLVORO.Mobile.Core.ViewModels.Base;

namespace SOLVORO.Mobile.Core.Controls.Itinerary.ModalView
{
    /// <summary>
    /// The details of an activity on the itinerary, shown over it.
    /// </summary>
    public class ScheduleEventModalView : ContentPage
    {
        public ScheduleEventModalView(ItineraryViewModel itineraryViewModel, ScheduleEventViewModel scheduleEvent)
        {
            Title = scheduleEvent.Name;
            BindingContext = scheduleEvent;
            BackgroundColor = (Color)Application.Current.Resources["BackgroundColor"];

            var regular = (Style)Application.Current.Resources["RegularLabelStyle"];
            // With ShowEndTime the end gives only its hours and minutes, never its date. A 09:00
            // start and a 10:30 end read as the full start date, then "09:00 - 10:30". Without
            // ShowEndTime only the start is shown.
            var time = scheduleEvent.ShowEndTime
                ? $"{scheduleEvent.LocalStartDate:dddd d MMMM HH:mm} - {scheduleEvent.LocalEndDate:HH:mm}"
                : $"{scheduleEvent.LocalStartDate:dddd d MMMM HH:mm}";

            var details = new StackLayout
            {
                Padding = new Thickness(20),
                Spacing = 10,
                Children =
                {
                    new Label { Text = scheduleEvent.Name, Style = (Style)Application.Current.Resources["BoldLabelStyle"] },
                    new Label { Text = time, Style = regular },
                    new Label { Text = scheduleEvent.Location, Style = regular, IsVisible = !string.IsNullOrEmpty(scheduleEvent.Location) },
                    new Label { Text = scheduleEvent.HostName, Style = regular, IsVisible = !string.IsNullOrEmpty(scheduleEvent.HostName) },
                    new Label { Text = scheduleEvent.Description, Style = regular }
                }
            };

            var closeButton = new Button
            {
                Text = LocalisationHelper.TryGetLocalisedTextForKey("ItineraryPage_Close"),
                Style = (Style)Application.Current.Resources["ButtonStyle"]
            };
            closeButton.Clicked += async (sender, e) => await Navigation.PopModalAsync();
            // The activity's detail page
            var detailsButton = new Button
            {
                Text = LocalisationHelper.TryGetLocalisedTextForKey("ItineraryPage_Details"),
                Style = (Style)Application.Current.Resources["ButtonStyle"]
            };
            detailsButton.Clicked += async (sender, e) =>
            {
                // The modal is removed before navigating, so the event page does not open beneath
                // it.
                await Navigation.PopModalAsync();
                await ViewModelLocator.Resolve<INavigationService>().NavigateToAsync<EventViewModel>(scheduleEvent.ExternalReference);
            };
            // Details is added before Close even though Close was created first. The order of the
            // Add calls sets the order on screen.
            details.Children.Add(detailsButton);

            details.Children.Add(closeButton);

            Content = new ScrollView { Content = details };
        }
    }
}
