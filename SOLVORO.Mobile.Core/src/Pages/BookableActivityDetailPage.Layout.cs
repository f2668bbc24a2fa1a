/*
 * Builds the activity detail page in code: a background image, a scrollable panel showing the
 * selected activity's name, description, location and start date, a spinner, and join/leave
 * buttons, all bound to the binding context. Label styles go into the page's own dictionary first,
 * and later lookups go through FindResource. IsBusy swaps details for the spinner; IsJoined picks
 * which button shows in their shared row.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using SOLVORO.Mobile.Core.Helpers;
using SOLVORO.Mobile.Core.Effects;
using SOLVORO.Mobile.Core.Extensions;
using SOLVORO.Mobile.Core.Controls;
using SOLVORO.Mobile.Core.Services;
using SOLVORO.Mobile.Core.ViewModels;

namespace SOLVORO.Mobile.Core.Pages
{
    public partial class BookableActivityDetailPage : ContentPage
    {   
        private CustomTitleView Title;

        /// <summary>
        /// Resources is assigned and filled before any style lookup below, otherwise those lookups
        /// fall through to application resources and can return null.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ResourceDictionary();
            Resources = resources;
            resources.Add("EventNameLabelStyle", CreateLabelStyle("BoldLabelStyle", FindResource("MediumSize")));
            resources.Add("ContactTypeLabelStyle", CreateLabelStyle("RegularLabelStyle", Device.GetNamedSize(NamedSize.Small, typeof(Label))));
            resources.Add("ContactDetailLabelStyle", CreateLabelStyle("RegularLabelStyle", Device.GetNamedSize(NamedSize.Small, typeof(Label))));

            SetBinding(Page.TitleProperty, Localise("BookableActivityDetailsPage_Title"));
            NavigationPage.SetHasBackButton(this, false);

            Title = new CustomTitleView();
            Title.SetBinding(CustomTitleView.TitleProperty, Localise("BookableActivityDetailsPage_Title"));
            Title.SetBinding(CustomTitleView.ViewModelProperty, new Binding("."));
            NavigationPage.SetTitleView(this, Title);

            var rootGrid = new Grid();
            rootGrid.SetDynamicResource(VisualElement.BackgroundColorProperty, "DashboardBackgroundColor");

            var backgroundImage = new Image { Aspect = Aspect.AspectFill };
            backgroundImage.SetBinding(Image.SourceProperty, "BackgroundImage");
            rootGrid.Children.Add(backgroundImage);

            var container = new StackLayout();
            container.SetDynamicResource(VisualElement.BackgroundColorProperty, "DashboardWidgetBackgroundColor");

            var detailGrid = new Grid();
            detailGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            detailGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var details = new StackLayout { Margin = new Thickness(10) };
            Grid.SetRow(details, 0);
            details.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsBusy", converter: (IValueConverter)FindResource("InverseBoolConverter")));

            var nameLabel = new Label();
            nameLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("SelectedActivity.Name", converter: (IValueConverter)FindResource("StringToBoolConverter")));
            nameLabel.SetBinding(Label.TextProperty, new Binding("SelectedActivity.Name", converter: (IValueConverter)FindResource("StringCaseConverter"), converterParameter: "u"));
            nameLabel.Style = (Style)FindResource("EventNameLabelStyle");
            details.Children.Add(nameLabel);

            var descriptionLabel = new Label();
            descriptionLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("SelectedActivity.Description", converter: (IValueConverter)FindResource("StringToBoolConverter")));
            descriptionLabel.SetBinding(Label.TextProperty, "SelectedActivity.Description");
            descriptionLabel.Style = (Style)FindResource("ContactTypeLabelStyle");
            details.Children.Add(descriptionLabel);

            var locationRow = new StackLayout { Orientation = StackOrientation.Horizontal, Spacing = 10, Margin = new Thickness(10) };
            locationRow.SetBinding(VisualElement.IsVisibleProperty, new Binding("SelectedActivity.Location", converter: (IValueConverter)FindResource("StringToBoolConverter")));
            locationRow.Children.Add(CreateIcon(FontAwesomeIcon.FAMapMarkerAlt));

            var locationText = new StackLayout { Orientation = StackOrientation.Vertical };
            var locationLabel = new Label();
            locationLabel.SetBinding(Label.TextProperty, "SelectedActivity.Location");
            locationLabel.Style = (Style)FindResource("ContactTypeLabelStyle");
            locationText.Children.Add(locationLabel);

            var locationCaption = new Label();
            locationCaption.SetBinding(Label.TextProperty, Localise("EventDetails_Location"));
            locationCaption.Style = (Style)FindResource("ContactDetailLabelStyle");
            locationText.Children.Add(locationCaption);
            locationRow.Children.Add(locationText);
            details.Children.Add(locationRow);

            var startDateRow = new StackLayout { Orientation = StackOrientation.Horizontal, Spacing = 10, Margin = new Thickness(10) };
            startDateRow.Children.Add(CreateIcon(FontAwesomeIcon.FAClockO));

            var startDateText = new StackLayout { Orientation = StackOrientation.Vertical };
            var startDateLabel = new Label();
            startDateLabel.SetBinding(Label.TextProperty, new Binding("SelectedActivity.StartDate", converter: (IValueConverter)FindResource("DateTimeConverter")));
            startDateLabel.Style = (Style)FindResource("ContactTypeLabelStyle");
            startDateText.Children.Add(startDateLabel);

            var startDateCaption = new Label();
            startDateCaption.SetBinding(Label.TextProperty, Localise("EventDetails_StartDate"));
            startDateCaption.Style = (Style)FindResource("ContactDetailLabelStyle");
            startDateText.Children.Add(startDateCaption);
            startDateRow.Children.Add(startDateText);
            details.Children.Add(startDateRow);

            detailGrid.Children.Add(details);

            var busyIndicator = new ActivityIndicator();
            Grid.SetRow(busyIndicator, 0);
            Grid.SetRowSpan(busyIndicator, 2);
            busyIndicator.SetDynamicResource(ActivityIndicator.ColorProperty, "BrandColor");
            busyIndicator.SetBinding(ActivityIndicator.IsRunningProperty, "IsBusy");
            busyIndicator.SetBinding(VisualElement.IsVisibleProperty, "IsBusy");
            busyIndicator.VerticalOptions = LayoutOptions.Center;
            busyIndicator.HorizontalOptions = LayoutOptions.Center;
            busyIndicator.Margin = new Thickness(0, 150, 0, 0);
            busyIndicator.WidthRequest = new OnPlatform<double> { iOS = 100d, Android = 100d, WinPhone = 400d };
            detailGrid.Children.Add(busyIndicator);

            var joinButton = new Button();
            Grid.SetRow(joinButton, 1);
            joinButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsJoined", converter: (IValueConverter)FindResource("InverseBoolConverter")));
            joinButton.SetBinding(Button.CommandProperty, "JoinCommand");
            joinButton.Style = (Style)FindResource("ButtonStyle");
            joinButton.Margin = new Thickness(20);
            joinButton.SetBinding(Button.TextProperty, Localise("BookableActivityDetailsPage_JoinEventButton"));
            joinButton.VerticalOptions = LayoutOptions.End;
            detailGrid.Children.Add(joinButton);

            var leaveButton = new Button();
            Grid.SetRow(leaveButton, 1);
            leaveButton.SetBinding(VisualElement.IsVisibleProperty, "IsJoined");
            leaveButton.SetBinding(Button.CommandProperty, "LeaveCommand");
            leaveButton.Style = (Style)FindResource("ButtonStyle");
            leaveButton.Margin = new Thickness(20);
            leaveButton.SetBinding(Button.TextProperty, Localise("BookableActivityDetailsPage_LeaveEventButton"));
            leaveButton.VerticalOptions = LayoutOptions.End;
            detailGrid.Children.Add(leaveButton);

            var scrollView = new ScrollView { Content = detailGrid };
            container.Children.Add(scrollView);
            rootGrid.Children.Add(container);

            var loadingView = new LoadingView();
            loadingView.SetBinding(BindableObject.BindingContextProperty, new Binding("."));
            rootGrid.Children.Add(loadingView);

            Content = rootGrid;
        }

        private Style CreateLabelStyle(string basedOnKey, object fontSize)
        {
            // The base keys are not page entries, so they resolve only from application resources.
            var style = new Style(typeof(Label)) { BasedOn = (Style)FindResource(basedOnKey) };
            style.Setters.Add(new Setter { Property = NumberOfLinesEffect.ApplyNumberOfLinesProperty, Value = false });
            style.Setters.Add(new Setter { Property = Label.LineBreakModeProperty, Value = LineBreakMode.WordWrap });
            style.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = new DynamicResource("DashboardWidgetTextColor") });
            style.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = fontSize });
            return style;
        }

        private static FontAwesomeLabel CreateIcon(string icon)
        {
            var label = new FontAwesomeLabel
            {
                Text = icon,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                FontSize = 20
            };
            label.SetValue(FontAwesomeLabel.WeightProperty, FontAwesomeLabel.FontAwesomeWeight.Solid);
            label.SetDynamicResource(Label.TextColorProperty, "DashboardWidgetIconColor");
            return label;
        }

        /// <summary>
        /// Page resources take precedence over application resources; a key found in neither yields
        /// null.
        /// </summary>
        private object FindResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            return null;
        }

        private static BindingBase Localise(string key)
        {
            return new CustomLocalisationExtension { Text = key }.ProvideValue(null);
        }
    }
}
