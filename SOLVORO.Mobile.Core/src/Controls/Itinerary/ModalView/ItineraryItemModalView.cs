/*
 * Builds the detail page in code from the tapped entry and the itinerary's view model. A stay
 * shows its accommodation view; any other entry shows its name, dates and description, plus
 * booking and seat details for a journey. One button closes the page and then runs the itinerary's
 * add-activity command; the other only closes it.
 */
using SOLVORO.Mobile.Core.Helpers;
using SOLVORO.Mobile.Core.ViewModels.Itinerary;
using Xamarin.Forms;

namespace SOLVORO.Mobile.Core.Controls.Itinerary.ModalView
{
    /// <summary>
    /// The details of a journey or a stay, shown over the itinerary. From here the guest can add
    /// a personal activity on the entry's day.
    /// </summary>
    public class ItineraryItemModalView : ContentPage
    {
        public ItineraryItemModalView(ItineraryViewModel itineraryViewModel, ItineraryItemViewModel item)
        {
            Title = item.Name;
            BindingContext = item;
            // The resource indexer throws if a key is missing, and each cast fixes the value's
            // type. Every key used on this page must therefore stay in App.CreateResources with
            // that type.
            BackgroundColor = (Color)Application.Current.Resources["BackgroundColor"];

            var details = new StackLayout { Padding = new Thickness(20), Spacing = 10 };

            // A stay is shown only through AccommodationArrangementView. The else branch, travel
            // arrangement included, runs only when there is no accommodation.
            if (item.AccommodationArrangement != null)
            {
                details.Children.Add(new AccommodationArrangementView { BindingContext = item.AccommodationArrangement });
            }
            else
            {
                details.Children.Add(new Label { Text = item.Name, Style = (Style)Application.Current.Resources["BoldLabelStyle"] });
                // Both ends carry a day and a time. A journey starting at 22:00 and ending at
                // 06:15 the next day shows two different day-and-date parts, each followed by its
                // own time.
                details.Children.Add(new Label { Text = $"{item.LocalStartDate:ddd d MMM HH:mm} - {item.LocalEndDate:ddd d MMM HH:mm}", Style = (Style)Application.Current.Resources["RegularLabelStyle"] });
                details.Children.Add(new Label { Text = item.Description, Style = (Style)Application.Current.Resources["RegularLabelStyle"] });

                if (item.TravelArrangement != null)
                {
                    details.Children.Add(new Label { Text = item.TravelArrangement.BookingReference, Style = (Style)Application.Current.Resources["RegularLabelStyle"] });
                    details.Children.Add(new Label { Text = item.TravelArrangement.SeatNumber, Style = (Style)Application.Current.Resources["RegularLabelStyle"] });
                }
            }

            var addButton = new Button
            {
                Text = LocalisationHelper.TryGetLocalisedTextForKey("ItineraryPage_AddActivity"),
                Style = (Style)Application.Current.Resources["ButtonStyle"]
            };
            addButton.Clicked += async (sender, e) =>
            {
                // The modal is popped before the command runs, so anything the command opens is
                // not stacked beneath this page. The command receives null as its parameter.
                await Navigation.PopModalAsync();
                itineraryViewModel.AddActivityCommand.Execute(null);
            };
            details.Children.Add(addButton);

            var closeButton = new Button
            {
                Text = LocalisationHelper.TryGetLocalisedTextForKey("ItineraryPage_Close"),
                Style = (Style)Application.Current.Resources["ButtonStyle"]
            };
            closeButton.Clicked += async (sender, e) => await Navigation.PopModalAsync();
            details.Children.Add(closeButton);

            // The ScrollView keeps both buttons reachable when a long description pushes them
            // below the screen.
            Content = new ScrollView { Content = details };
        }
    }
}
