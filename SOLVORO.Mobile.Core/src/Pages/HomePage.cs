using SOLVORO.Mobile.Core.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SOLVORO.Mobile.Core.Helpers;
using SOLVORO.Mobile.Core.Controls;
using SOLVORO.Mobile.Core.DataTemplates;
using SOLVORO.Mobile.Core.Animations;
using Behaviors;
using SOLVORO.Mobile.Core.Extensions;
using SOLVORO.Mobile.Core.Converters;
using SOLVORO.Mobile.Data.Enums;
using Syncfusion.XForms.TabView;
using Xamarin.CommunityToolkit.Extensions;

namespace SOLVORO.Mobile.Core.Pages
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class HomePage : ContentPage
	{
#if false // Repeats the constructor in HomePage.Dashboard.cs, which is kept; out of the build.
		public HomePage()
		{
			InitializeComponent();
		}
#endif

		private sealed partial class EventCardTemplate
		{
			/// <summary>
			/// This builds the home page event card in code. Content goes in the first grid column
			/// and a thin vertical separator in the second.
			/// </summary>
			internal object LoadDataTemplate()
			{
				var grid = new Grid { WidthRequest = 260d };
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
				// The second column is one unit wide and holds only the separator. The Star column
				// gets the rest of the 260 requested width.
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1) });

				var content = new StackLayout { BackgroundColor = Color.Transparent };

				var header = new StackLayout { Orientation = StackOrientation.Horizontal };
				var activityIcon = new FontAwesomeLabel
				{
					HorizontalOptions = LayoutOptions.Center,
					VerticalOptions = LayoutOptions.Center,
					FontSize = 12d
				};
				activityIcon.SetBinding(Label.TextProperty, new Binding("ActivityType", converter: (IValueConverter)FindResource("ActivityIconTypeConverter")));
				activityIcon.SetValue(FontAwesomeLabel.WeightProperty, FontAwesomeLabel.FontAwesomeWeight.Solid);
				activityIcon.SetDynamicResource(Label.TextColorProperty, "DashboardWidgetIconColor");
				header.Children.Add(activityIcon);

				var startLabel = new Label
				{
					Style = (Style)FindResource("TravelArrangementDetailLabelStyle"),
					MaxLines = 2
				};
				startLabel.SetBinding(Label.TextProperty, new Binding("LocalStartDateTime"));
				header.Children.Add(startLabel);
				content.Children.Add(header);

				var nameLabel = new Label
				{
					MaxLines = 2,
					Style = (Style)FindResource("EventTitleLabelStyle")
				};
				// Passing "u" to StringCaseConverter shows the name in upper case. The location
				// label below uses the same parameter.
				nameLabel.SetBinding(Label.TextProperty, new Binding("Name", converter: (IValueConverter)FindResource("StringCaseConverter"), converterParameter: "u"));
				content.Children.Add(nameLabel);

				var locationLayout = new StackLayout { Orientation = StackOrientation.Horizontal };
				// The location row is bound to Location through StringToBoolConverter, so its icon
				// and text appear or hide together.
				locationLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("Location", converter: (IValueConverter)FindResource("StringToBoolConverter")));
				var locationIcon = new FontAwesomeLabel
				{
					Text = FontAwesomeIcon.FAMapMarkerAlt,
					HorizontalOptions = LayoutOptions.Center,
					VerticalOptions = LayoutOptions.Center,
					FontSize = 10d
				};
				locationIcon.SetValue(FontAwesomeLabel.WeightProperty, FontAwesomeLabel.FontAwesomeWeight.Solid);
				locationIcon.SetDynamicResource(Label.TextColorProperty, "DashboardWidgetIconColor");
				locationLayout.Children.Add(locationIcon);

				var locationLabel = new Label { Style = (Style)FindResource("EventLocationLabelStyle") };
				locationLabel.SetBinding(Label.TextProperty, new Binding("Location", converter: (IValueConverter)FindResource("StringCaseConverter"), converterParameter: "u"));
				locationLayout.Children.Add(locationLabel);
				content.Children.Add(locationLayout);

				var descriptionLabel = new Label
				{
					Style = (Style)FindResource("TravelArrangementDetailLabelStyle"),
					MaxLines = 2,
					LineBreakMode = LineBreakMode.TailTruncation,
					VerticalOptions = LayoutOptions.FillAndExpand
				};
				descriptionLabel.SetBinding(Label.TextProperty, new Binding("Description"));
				content.Children.Add(descriptionLabel);

				var rsvpLayout = new StackLayout { VerticalOptions = LayoutOptions.End };
				// The whole badge area is bound to RsvpMode, with RsvpModeType.None as the
				// converter parameter. Its visibility therefore turns on the event's RSVP mode
				// compared with None, before any reply dates are checked.
				rsvpLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("RsvpMode", converter: new RsvpModeInverseBoolConverter(), converterParameter: RsvpModeType.None));

				var awaitingLayout = new StackLayout { VerticalOptions = LayoutOptions.End };
				// The awaiting badge is nested in two layouts. This layout is keyed on
				// RsvpRejectDate and the frame inside it on RsvpAcceptDate, so both bindings must
				// allow it for the badge to appear.
				awaitingLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("RsvpRejectDate", converter: new InverseNullToBoolConverter()));
				var awaitingFrame = new Frame
				{
					HorizontalOptions = LayoutOptions.Start,
					Style = (Style)FindResource("AwaitingRSVPFrame"),
					CornerRadius = 5f
				};
				awaitingFrame.SetBinding(VisualElement.IsVisibleProperty, new Binding("RsvpAcceptDate", converter: new InverseNullToBoolConverter()));
				var awaitingLabel = new Label { Style = (Style)FindResource("RSVPLabel") };
				awaitingLabel.SetBinding(Label.TextProperty, Localised("HomePage_AwaitingRsvp"));
				awaitingFrame.Content = awaitingLabel;
				awaitingLayout.Children.Add(awaitingFrame);
				rsvpLayout.Children.Add(awaitingLayout);

				var respondedLayout = new StackLayout();
				respondedLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasRespondedToRsvp"));
				// There is one response block per RSVP mode that takes a reply, each bound to
				// RsvpMode with its own mode as parameter.
				respondedLayout.Children.Add(CreateResponseLayout(RsvpModeType.Optional));
				respondedLayout.Children.Add(CreateResponseLayout(RsvpModeType.Required));
				respondedLayout.Children.Add(CreateResponseLayout(RsvpModeType.AcceptReject));
				rsvpLayout.Children.Add(respondedLayout);
				content.Children.Add(rsvpLayout);

				grid.Children.Add(content);

				var separator = new BoxView
				{
					WidthRequest = 1d,
					Margin = new Thickness(0d, 20d, 0d, 20d),
					VerticalOptions = LayoutOptions.FillAndExpand,
					Opacity = 0.3
				};
				Grid.SetColumn(separator, 1);
				separator.SetDynamicResource(VisualElement.BackgroundColorProperty, "DashboardWidgetTextColor");
				grid.Children.Add(separator);

				return grid;
			}

			private static StackLayout CreateResponseLayout(RsvpModeType mode)
			{
				var layout = new StackLayout { VerticalOptions = LayoutOptions.End };
				layout.SetBinding(VisualElement.IsVisibleProperty, new Binding("RsvpMode", converter: new RsvpModeBoolConverter(), converterParameter: mode));
				// The accepted and rejected frames sit side by side, and each is bound only to its
				// own date. Their visibility never depends on each other.
				layout.Children.Add(CreateResponseFrame("RsvpAcceptDate", "AcceptedRSVPFrame", "HomePage_AcceptedRSVP"));
				layout.Children.Add(CreateResponseFrame("RsvpRejectDate", "RejectedRSVPFrame", "HomePage_RejectedRSVP"));
				return layout;
			}

			private static Frame CreateResponseFrame(string datePath, string frameStyleKey, string textKey)
			{
				var frame = new Frame
				{
					HorizontalOptions = LayoutOptions.Start,
					Style = (Style)FindResource(frameStyleKey),
					CornerRadius = 5f
				};
				frame.SetBinding(VisualElement.IsVisibleProperty, new Binding(datePath, converter: new NullToBoolConverter()));
				var label = new Label { Style = (Style)FindResource("RSVPLabel") };
				label.SetBinding(Label.TextProperty, Localised(textKey));
				frame.Content = label;
				return frame;
			}

			private static object FindResource(string key)
			{
				// This returns null when there is no running Application or the key is absent. The
				// casts at the call sites then yield a null Style or converter, so a missing
				// resource falls back to default appearance instead of throwing.
				return Application.Current != null && Application.Current.Resources.TryGetValue(key, out var value) ? value : null;
			}

			private static BindingBase Localised(string key)
			{
				// ProvideValue is called with a null service provider. This works only while
				// CustomLocalisationExtension does not use the provider.
				return new CustomLocalisationExtension { Text = key }.ProvideValue(null);
			}
		}
	}
}
