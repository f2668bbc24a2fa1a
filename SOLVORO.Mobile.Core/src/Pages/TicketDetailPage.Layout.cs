/*
 * Builds TicketDetailPage's layout in code from small helpers that create styled controls bound by
 * path to the page's binding context, so every label, entry, command and section visibility
 * follows the view model. Button and placeholder texts come from localisation bindings made by
 * Localised. Each action section hides as a whole through one boolean path. The complete button is
 * the exception among the buttons: it raises Clicked to a page handler instead of binding a
 * command.
 */
using SOLVORO.Mobile.Core.Controls;
using SOLVORO.Mobile.Core.Extensions;
using SignaturePad.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SOLVORO.Mobile.Core.Pages
{
    public partial class TicketDetailPage : ContentPage
    {
        private Button ApproveButton;
        private Button RejectButton;
        private Button AssignButton;
        private Button UnassignButton;
        private Button CompleteButton;
        private SignaturePadView signatureView;

        /// <summary>
        /// Builds the page in code: the ticket, then each action with what it needs, shown while
        /// the action applies to the ticket (approve or reject with a reason; assign to a person;
        /// unassign; sign and complete, which stays disabled until something is signed).
        /// </summary>
        private void InitializeComponent()
        {
            SetBinding(TitleProperty, new Binding("Title"));
            SetDynamicResource(BackgroundColorProperty, "DashboardBackgroundColor");

            var titleView = new CustomTitleView();
            titleView.SetBinding(CustomTitleView.TitleProperty, new Binding("Title"));
            titleView.SetBinding(CustomTitleView.ViewModelProperty, new Binding("."));
            NavigationPage.SetTitleView(this, titleView);

            var layout = new StackLayout { Padding = new Thickness(20d), Spacing = 10d };
            layout.Children.Add(CreateLabel("Ticket.Name", "BoldLabelStyle"));
            layout.Children.Add(CreateLabel("Ticket.TicketNumber", "RegularLabelStyle"));
            layout.Children.Add(CreateLabel("Seat", "RegularLabelStyle"));
            layout.Children.Add(CreateLabel("Status", "BoldLabelStyle"));

            ApproveButton = CreateButton("TicketDetailPage_Approve", "ApproveCommand");
            RejectButton = CreateButton("TicketDetailPage_Reject", "RejectCommand");
            layout.Children.Add(CreateSection("CanApprove", CreateEntry("Reason", "TicketDetailPage_Reason", Keyboard.Text), ApproveButton, RejectButton));

            AssignButton = CreateButton("TicketDetailPage_Assign", "AssignCommand");
            layout.Children.Add(CreateSection("CanAssign",
                CreateEntry("AssigneeFirstName", "TicketDetailPage_FirstName", Keyboard.Text),
                CreateEntry("AssigneeLastName", "TicketDetailPage_LastName", Keyboard.Text),
                CreateEntry("AssigneeEmail", "TicketDetailPage_Email", Keyboard.Email),
                AssignButton));

            UnassignButton = CreateButton("TicketDetailPage_Unassign", "UnassignCommand");
            UnassignButton.SetBinding(IsVisibleProperty, new Binding("CanUnassign"));
            layout.Children.Add(UnassignButton);

            signatureView = new SignaturePadView { HeightRequest = 150d, BackgroundColor = Color.White };
            signatureView.StrokeCompleted += SignatureChanged;
            CompleteButton = CreateButton("TicketDetailPage_Complete", null);
            CompleteButton.SetBinding(IsEnabledProperty, new Binding("HasSignature"));
            CompleteButton.Clicked += CompleteButtonClicked;
            var signHereLabel = new Label { Style = (Style)Application.Current.Resources["RegularLabelStyle"] };
            signHereLabel.SetBinding(Label.TextProperty, Localised("TicketDetailPage_SignHere"));
            layout.Children.Add(CreateSection("CanComplete", signHereLabel, signatureView, CompleteButton));

            Content = new ScrollView { Content = layout };
        }

        /// <summary>
        /// Every view joins one section whose IsVisible follows isVisiblePath, so hiding the
        /// section hides its entries and buttons together.
        /// </summary>
        private static StackLayout CreateSection(string isVisiblePath, params View[] views)
        {
            var section = new StackLayout { Spacing = 10d };
            section.SetBinding(IsVisibleProperty, new Binding(isVisiblePath));
            foreach (var view in views)
                section.Children.Add(view);
            return section;
        }

        private static Label CreateLabel(string path, string styleKey)
        {
            var label = new Label { Style = (Style)Application.Current.Resources[styleKey] };
            label.SetBinding(Label.TextProperty, new Binding(path));
            return label;
        }

        private static Entry CreateEntry(string path, string placeholderKey, Keyboard keyboard)
        {
            var entry = new Entry { Style = (Style)Application.Current.Resources["EntryStyle"], Keyboard = keyboard };
            // TwoWay, so typed text flows back into the view model property that the commands
            // read.
            entry.SetBinding(Entry.TextProperty, new Binding(path, BindingMode.TwoWay));
            entry.SetBinding(Entry.PlaceholderProperty, Localised(placeholderKey));
            return entry;
        }

        private static Button CreateButton(string textKey, string commandPath)
        {
            var button = new Button { Style = (Style)Application.Current.Resources["ButtonStyle"] };
            button.SetBinding(Button.TextProperty, Localised(textKey));
            // A null path leaves Command unset; the complete button relies on this and uses its
            // Clicked handler instead.
            if (commandPath != null)
                button.SetBinding(Button.CommandProperty, new Binding(commandPath));
            return button;
        }

        private static BindingBase Localised(string key)
        {
            // The key goes in through Text, and ProvideValue is called with no service provider.
            return new CustomLocalisationExtension { Text = key }.ProvideValue(null);
        }
    }
}
