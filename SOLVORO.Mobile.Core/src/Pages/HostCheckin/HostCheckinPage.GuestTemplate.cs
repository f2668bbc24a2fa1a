using SOLVORO.Mobile.Core.Controls;
using SOLVORO.Mobile.Core.Extensions;
using SOLVORO.Mobile.Core.Interfaces;
using SOLVORO.Mobile.Core.Messages;
using SOLVORO.Mobile.Core.ViewModels;
using Syncfusion.XForms.AvatarView;
using Syncfusion.XForms.BadgeView;
using Syncfusion.XForms.Border;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SOLVORO.Mobile.Core.Pages.HostCheckin
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HostCheckinPage : ContentPage
    {
        GuestSearchViewModel vm;
        ISearchService _searchService;
        ISettingsService _settingsService;

#if false // Folded into the view-model constructor (HostCheckinPage.xaml.cs): here the BindingContext is still null when it is cast.
        public HostCheckinPage()
        {
            vm = (GuestSearchViewModel)BindingContext;
            _searchService = DependencyResolver.ResolveService<ISearchService>();
            _settingsService = DependencyResolver.ResolveService<ISettingsService>();
            vm.OnCheckinSuccessful = (onCheckinSuccessful);
            InitializeComponent();
        }
#endif

        /// <summary>
        /// A fresh DataTemplate is built on every read of this property, and its factory runs once
        /// for each row the list creates.
        /// </summary>
        public DataTemplate GuestTemplate => new DataTemplate(CreateGuestTemplate);

        private void onCheckinSuccessful(GuestSearch guestSearch)
        {

            // The site change is sent before "ShowSearch", so any listener of both sees the site
            // message first.
            ChangeSiteMessage message = new ChangeSiteMessage(guestSearch.SiteId, guestSearch.SiteTimeZone, guestSearch.SiteIanaTimeZone);
            message.Send();

            // The page is the sender and the selected guest is the payload. Subscribers must
            // filter on HostCheckinPage with a GuestSearch argument to receive this.
            MessagingCenter.Instance.Send(this, "ShowSearch", guestSearch);

        }

        /// <summary>
        /// Looks in the page's own dictionary first, then falls back to the application's. The
        /// application indexer throws when the key is missing there too, so every converter key
        /// used below must exist in one of the two.
        /// </summary>
        object FindResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            return Application.Current.Resources[key];
        }

        View CreateGuestTemplate()
        {
            // The small font size is read once and reused by the last-online label and both status
            // badges.
            var smallFont = Device.GetNamedSize(NamedSize.Small, typeof(Label));

            var row = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Padding = new Thickness(10),
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            row.SetDynamicResource(VisualElement.BackgroundColorProperty, "DashboardWidgetBackgroundColor");

            var tapGesture = new TapGestureRecognizer();
            // The row's BindingContext is the guest item, so the command is reached through the
            // page (source: this) and its view model. The "." parameter passes the tapped guest
            // itself to ItemSelectedCommand.
            tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.ItemSelectedCommand", source: this));
            tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
            row.GestureRecognizers.Add(tapGesture);

            // Avatar with online badge
            var userIcon = new FontAwesomeLabel
            {
                Padding = new Thickness(5),
                Text = FontAwesomeIcon.FAUser,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(2, 0, 0, 0),
                FontSize = 30
            };
            userIcon.SetValue(FontAwesomeLabel.WeightProperty, FontAwesomeLabel.FontAwesomeWeight.Solid);
            userIcon.SetDynamicResource(Label.TextColorProperty, "DashboardWidgetIconColor");

            var avatar = new SfAvatarView
            {
                ContentType = ContentType.Custom,
                AvatarShape = AvatarShape.Circle,
                AvatarSize = AvatarSize.ExtraLarge,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                InitialsColor = Color.Transparent,
                ShadowColor = Color.Transparent,
                BackgroundColor = Color.Transparent,
                BorderWidth = 2
            };
            avatar.SetBinding(SfAvatarView.ImageSourceProperty, "ProfilePhotoUri");
            avatar.SetDynamicResource(SfBorder.BorderColorProperty, "DashboardWidgetIconColor");

            var avatarGrid = new Grid
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                WidthRequest = 70
            };
            // The user icon goes in first and the avatar is stacked over it in the same grid cell.
            // With no ProfilePhotoUri, the transparent avatar lets the icon show through.
            avatarGrid.Children.Add(userIcon);
            avatarGrid.Children.Add(avatar);

            var badgeSetting = new BadgeSetting
            {
                BadgeAlignment = BadgeAlignment.End,
                FontSize = 10,
                TextPadding = new Thickness(3),
                Offset = new Point(-2, 0)
            };
            // The badge's type (its look) is derived from LastOnline through the converter, while
            // its text comes separately from BadgeText.
            badgeSetting.SetBinding(BadgeSetting.BadgeTypeProperty, new Binding("LastOnline", converter: (IValueConverter)FindResource("LastOnlineBadgeConverter")));

            var badgeView = new SfBadgeView
            {
                Content = avatarGrid,
                BadgeSettings = badgeSetting
            };
            badgeView.SetBinding(SfBadgeView.BadgeTextProperty, "BadgeText");
            row.Children.Add(badgeView);

            // Guest details
            var details = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Spacing = 2
            };

            var nameLabel = new Label();
            nameLabel.SetBinding(Label.TextProperty, "Name");
            nameLabel.SetDynamicResource(Label.TextColorProperty, "DashboardWidgetTextColor");
            nameLabel.SetDynamicResource(Label.FontFamilyProperty, "SubHeadingFontFamily");

            var lastOnlineLabel = new Label
            {
                VerticalTextAlignment = TextAlignment.Center,
                FontSize = smallFont
            };
            // "{0:g}" only changes values that accept a format. An already humanized string is
            // shown as is.
            lastOnlineLabel.SetBinding(Label.TextProperty, new Binding("HumanizedLocalLastOnline", stringFormat: "{0:g}"));
            // Visibility follows the same property through StringToBoolConverter, so the label's
            // presence and its text change together.
            lastOnlineLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("HumanizedLocalLastOnline", converter: (IValueConverter)FindResource("StringToBoolConverter")));
            lastOnlineLabel.SetDynamicResource(Label.TextColorProperty, "DashboardWidgetTextColor");
            lastOnlineLabel.SetDynamicResource(Label.FontFamilyProperty, "SubHeadingFontFamily");

            var nameRow = new StackLayout { Orientation = StackOrientation.Horizontal };
            nameRow.Children.Add(nameLabel);
            nameRow.Children.Add(lastOnlineLabel);
            details.Children.Add(nameRow);

            var emailLabel = new Label { FontAttributes = FontAttributes.None };
            emailLabel.SetBinding(Label.TextProperty, "Email");
            emailLabel.SetDynamicResource(Label.TextColorProperty, "DashboardWidgetTextColor");
            emailLabel.SetDynamicResource(Label.FontFamilyProperty, "SubHeadingFontFamily");

            var emailRow = new StackLayout { Orientation = StackOrientation.Horizontal };
            emailRow.Children.Add(emailLabel);
            details.Children.Add(emailRow);

            var groupsRow = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 5
            };
            // The whole groups row, icon included, is shown or hidden from GuestGroups, the same
            // value the label displays.
            groupsRow.SetBinding(VisualElement.IsVisibleProperty, new Binding("GuestGroups", converter: (IValueConverter)FindResource("StringToBoolConverter")));

            var groupsIcon = new FontAwesomeLabel
            {
                Text = FontAwesomeIcon.FAUsers,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center
            };
            groupsIcon.SetValue(FontAwesomeLabel.WeightProperty, FontAwesomeLabel.FontAwesomeWeight.Solid);
            groupsIcon.SetDynamicResource(Label.TextColorProperty, "DashboardWidgetIconColor");

            // A fixed 30-unit holder keeps the groups text starting at the same offset whatever
            // the icon's glyph width.
            var groupsIconHolder = new StackLayout { WidthRequest = 30 };
            groupsIconHolder.Children.Add(groupsIcon);
            groupsRow.Children.Add(groupsIconHolder);

            var groupsLabel = new Label { FontAttributes = FontAttributes.None };
            groupsLabel.SetBinding(Label.TextProperty, "GuestGroups");
            groupsLabel.SetDynamicResource(Label.TextColorProperty, "DashboardWidgetTextColor");
            groupsLabel.SetDynamicResource(Label.FontFamilyProperty, "SubHeadingFontFamily");
            groupsRow.Children.Add(groupsLabel);
            details.Children.Add(groupsRow);

            // Check-in / check-out status
            var statusRow = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Start,
                Orientation = StackOrientation.Horizontal,
                Spacing = 5
            };

            var checkedInFrame = new Frame
            {
                Margin = new Thickness(0, 5),
                Padding = new Thickness(0),
                HasShadow = false,
                BackgroundColor = Color.Green,
                CornerRadius = 10
            };
            // Check-in and check-out frames are bound independently, so a guest who has done both
            // shows both badges side by side.
            checkedInFrame.SetBinding(VisualElement.IsVisibleProperty, "HasCheckedIn");

            var checkedInContent = new StackLayout
            {
                Padding = new Thickness(7, 2, 9, 2),
                Orientation = StackOrientation.Horizontal
            };

            var signInIcon = new FontAwesomeLabel
            {
                Text = FontAwesomeIcon.FASignIn,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                FontSize = smallFont,
                TextColor = Color.White
            };
            signInIcon.SetValue(FontAwesomeLabel.WeightProperty, FontAwesomeLabel.FontAwesomeWeight.Light);
            checkedInContent.Children.Add(signInIcon);

            var checkedInLabel = new Label
            {
                HorizontalOptions = LayoutOptions.Start,
                FontSize = smallFont,
                TextColor = Color.White
            };
            checkedInLabel.SetDynamicResource(Label.FontFamilyProperty, "SubHeadingFontFamily");
            // The localisation extension is used from code rather than XAML, so ProvideValue gets
            // no service provider.
            IMarkupExtension<BindingBase> checkedInText = new CustomLocalisationExtension { Text = "HostCheckinPage_CheckedIn" };
            // The key "HostCheckinPage_CheckedIn" must exist in the localisation resources for
            // text to appear.
            checkedInLabel.SetBinding(Label.TextProperty, checkedInText.ProvideValue(null));
            checkedInContent.Children.Add(checkedInLabel);

            checkedInFrame.Content = checkedInContent;
            statusRow.Children.Add(checkedInFrame);

            var checkedOutFrame = new Frame
            {
                Margin = new Thickness(0, 5),
                Padding = new Thickness(0),
                HasShadow = false,
                BackgroundColor = Color.Green,
                CornerRadius = 10
            };
            checkedOutFrame.SetBinding(VisualElement.IsVisibleProperty, "HasCheckedOut");

            // This padding mirrors the check-in one (9 left, 7 right instead of 7 and 9) because
            // here the label comes first and the icon last.
            var checkedOutContent = new StackLayout
            {
                Padding = new Thickness(9, 2, 7, 2),
                Orientation = StackOrientation.Horizontal
            };

            var checkedOutLabel = new Label
            {
                HorizontalOptions = LayoutOptions.Start,
                FontSize = smallFont,
                TextColor = Color.White
            };
            checkedOutLabel.SetDynamicResource(Label.FontFamilyProperty, "SubHeadingFontFamily");
            IMarkupExtension<BindingBase> checkedOutText = new CustomLocalisationExtension { Text = "HostCheckinPage_CheckedOut" };
            // As with check-in, the text resolves from the "HostCheckinPage_CheckedOut" key with
            // no service provider.
            checkedOutLabel.SetBinding(Label.TextProperty, checkedOutText.ProvideValue(null));
            checkedOutContent.Children.Add(checkedOutLabel);

            var signOutIcon = new FontAwesomeLabel
            {
                Text = FontAwesomeIcon.FASignOut,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                FontSize = smallFont,
                TextColor = Color.White
            };
            signOutIcon.SetValue(FontAwesomeLabel.WeightProperty, FontAwesomeLabel.FontAwesomeWeight.Light);
            checkedOutContent.Children.Add(signOutIcon);

            checkedOutFrame.Content = checkedOutContent;
            statusRow.Children.Add(checkedOutFrame);

            details.Children.Add(statusRow);
            row.Children.Add(details);

            return row;
        }
    }
}
