using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using SOLVORO.Mobile.Core.Converters;
using SOLVORO.Mobile.Core.DataServices.DTO;
using SOLVORO.Mobile.Core.Helpers;
using SOLVORO.Mobile.Core.Services;
using SOLVORO.Mobile.Core.ViewModels.Base;
using SOLVORO.Mobile.Data;
using SOLVORO.Mobile.Data.Services;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace SOLVORO.Mobile.Core
{
    public partial class App : Application
    {
        /// <summary>
        /// The local store, opened (and migrated) when the app starts.
        /// </summary>
        public static AppDbContext Database { get; set; }

        /// <summary>
        /// Whether the device can reach the internet; follows the device's connectivity.
        /// </summary>
        public static bool IsOnline { get; set; }

        /// <summary>
        /// Set when the back end reports the current guest as no longer active.
        /// </summary>
        public static bool IsCurrentGuestInactive { get; set; }

        /// <summary>
        /// The LastUpdatedDate of the app configuration whose branding is applied.
        /// </summary>
        public static DateTime? AppConfigurationLastUpdatedDate { get; set; }

        /// <summary>
        /// Set by the platform while the app is in the foreground.
        /// </summary>
        public static bool IsInForeground { get; set; }

        /// <summary>
        /// Sets up the resources, the local store, connectivity and the composition, then shows
        /// the first page. The platform must have registered its IPathService before.
        /// </summary>
        public App()
        {
            Resources = CreateResources();

            Database = AppDbContext.Create(DependencyService.Get<IPathService>().GetLocalFilePath("solvoro.db3"));

            IsOnline = Connectivity.NetworkAccess == NetworkAccess.Internet;
            Connectivity.ConnectivityChanged += (sender, e) => IsOnline = e.NetworkAccess == NetworkAccess.Internet;

            ViewModelLocator.RegisterDependencies();
            ViewModelLocator.Resolve<INavigationService>().InitializeAsync();

            // Push messages and tapped notifications from the platform
            MessagingCenter.Subscribe<string, string[]>(this, "RemoteNotification",
                (sender, message) => Device.BeginInvokeOnMainThread(async () => await OnRemoteNotificationAsync(message)));
        }

        /// <summary>
        /// A push message, or a tapped notification: title, body, type, reference, messageReference,
        /// "true", from, subtitle, eventRef, to, location, attachment. It is acted on once the app
        /// is in the foreground (one arriving in the background waits in its notification): an
        /// activity reminder opens the activity, any other message is shown as an alert.
        /// </summary>
        private async Task OnRemoteNotificationAsync(string[] message)
        {
            if (!IsInForeground)
                return;

            if (message[2] == "activity" && !string.IsNullOrEmpty(message[3]))
                await ViewModelLocator.Resolve<INavigationService>().NavigateToAsync<ViewModels.EventViewModel>(message[3]);
            else
                await MainPage.DisplayAlert(message[0], message[1], LocalisationHelper.TryGetLocalisedTextForKey("Common_OK"));
        }

        /// <summary>
        /// Applies an event's branding on the main thread: its colours and fonts become the
        /// dynamic resources the pages follow, the navigation bar's font key is kept for the
        /// platform, and the configuration's date is remembered.
        /// </summary>
        public static Task SetBranding(AppConfigurationDTO configuration)
        {
            return Device.InvokeOnMainThreadAsync(() =>
            {
                var resources = Current.Resources;

                SetColor(resources, "BrandColor", configuration.BrandColor);
                SetColor(resources, "SecondaryColor", configuration.SecondaryColor);
                SetColor(resources, "NavbarColor", configuration.NavbarColor);
                SetColor(resources, "NavbarTextColor", configuration.NavbarTextColor);
                SetColor(resources, "LoginBodyTextColor", configuration.LoginBodyTextColor);
                SetColor(resources, "IntroductionColor", configuration.IntroductionColor);

                SetFont(resources, "FontFamily", configuration.FontFamily);
                SetFont(resources, "HeadingFontFamily", configuration.HeadingFontFamily);
                SetFont(resources, "SubHeadingFontFamily", configuration.SubHeadingFontFamily);
                SetFont(resources, "NavbarFontFamily", configuration.NavbarFontFamily);
                Settings.NavbarFontFamily = configuration.NavbarFontFamily;

                AppConfigurationLastUpdatedDate = configuration.LastUpdatedDate;
            });
        }

        /// <summary>
        /// Sets a colour resource from "#RRGGBB"; an empty value leaves it as it is.
        /// </summary>
        private static void SetColor(ResourceDictionary resources, string key, string hex)
        {
            if (!string.IsNullOrEmpty(hex))
                resources[key] = Color.FromHex(hex);
        }

        /// <summary>
        /// Sets a font resource to this platform's font of the font resource named by fontKey;
        /// an unknown key leaves it as it is.
        /// </summary>
        private static void SetFont(ResourceDictionary resources, string key, string fontKey)
        {
            if (!string.IsNullOrEmpty(fontKey) && resources.TryGetValue(fontKey, out var font) && font is OnPlatform<string> platformFont)
                resources[key] = (string)platformFont;
        }

        /// <summary>
        /// The application-wide colours, sizes, styles and converters that pages look up by key.
        /// The brand's colours and fonts are dynamic resources, set by SetBranding.
        /// </summary>
        private static ResourceDictionary CreateResources()
        {
            var resources = new ResourceDictionary
            {
                { "BackgroundColor", Color.FromHex("#1E1E1E") },
                { "WhiteColor", Color.White },
                { "TransparentBlackColor", Color.FromHex("#B2000000") },
                { "BodyTextColor", Color.White },
                { "BodyPlaceholderColor", Color.FromHex("#7FFFFFFF") },
                { "PrimaryButtonColor", Color.FromHex("#2196F3") },
                { "PrimaryButtonTextColor", Color.White },

                { "MinuteSize", 10d },
                { "LittleSize", 12d },
                { "MidMediumSize", 14d },
                { "MediumSize", 16d },
                { "HugeSize", 32d },

                { "SourceSansProRegular", Font("SourceSansPro-Regular") },
                { "SourceSansProBold", Font("SourceSansPro-Bold") },

                { "InverseBoolConverter", new InverseBoolConverter() },
                { "StringToBoolConverter", new StringToBoolConverter() },
                { "ZeroToBoolConverter", new ZeroToBoolConverter() }
            };

            var baseLabelStyle = new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = Label.FontFamilyProperty, Value = new Xamarin.Forms.Internals.DynamicResource("FontFamily") },
                    new Setter { Property = Label.TextColorProperty, Value = resources["BodyTextColor"] },
                    new Setter { Property = Label.FontSizeProperty, Value = resources["MediumSize"] }
                }
            };
            resources.Add("BaseLabelStyle", baseLabelStyle);
            resources.Add("RegularLabelStyle", new Style(typeof(Label)) { BasedOn = baseLabelStyle });
            resources.Add("BoldLabelStyle", new Style(typeof(Label))
            {
                BasedOn = baseLabelStyle,
                Setters = { new Setter { Property = Label.FontAttributesProperty, Value = FontAttributes.Bold } }
            });

            resources.Add("EntryStyle", new Style(typeof(Entry))
            {
                Setters =
                {
                    new Setter { Property = Entry.FontFamilyProperty, Value = new Xamarin.Forms.Internals.DynamicResource("FontFamily") },
                    new Setter { Property = Entry.TextColorProperty, Value = resources["BodyTextColor"] },
                    new Setter { Property = Entry.PlaceholderColorProperty, Value = resources["BodyPlaceholderColor"] }
                }
            });

            resources.Add("ButtonStyle", new Style(typeof(Button))
            {
                Setters =
                {
                    new Setter { Property = Button.FontFamilyProperty, Value = new Xamarin.Forms.Internals.DynamicResource("FontFamily") },
                    new Setter { Property = Button.FontSizeProperty, Value = resources["MediumSize"] },
                    new Setter { Property = Button.TextColorProperty, Value = resources["PrimaryButtonTextColor"] },
                    new Setter { Property = VisualElement.BackgroundColorProperty, Value = resources["PrimaryButtonColor"] }
                }
            });

            // Itinerary: list rows, RSVP badges, accommodation
            resources.Add("BlackColor", Color.Black);
            resources.Add("TinySize", 11d);
            resources.Add("NullToBoolConverter", new NullToBoolConverter());
            resources.Add("InverseNullToBoolConverter", new InverseNullToBoolConverter());
            resources.Add("StringCaseConverter", new StringCaseConverter());
            resources.Add("ActivityIconTypeConverter", new ActivityIconTypeConverter());
            resources.Add("EventTitleLabelStyle", new Style(typeof(Label)) { BasedOn = (Style)resources["BoldLabelStyle"] });
            resources.Add("EventLocationLabelStyle", new Style(typeof(Label))
            {
                BasedOn = (Style)resources["RegularLabelStyle"],
                Setters = { new Setter { Property = Label.FontSizeProperty, Value = resources["LittleSize"] } }
            });
            resources.Add("TravelArrangementDetailLabelStyle", new Style(typeof(Label))
            {
                BasedOn = (Style)resources["RegularLabelStyle"],
                Setters = { new Setter { Property = Label.FontSizeProperty, Value = resources["LittleSize"] } }
            });
            resources.Add("AirportLabelStyle", new Style(typeof(Label)) { BasedOn = (Style)resources["BoldLabelStyle"] });
            resources.Add("RSVPLabel", new Style(typeof(Label))
            {
                BasedOn = (Style)resources["BoldLabelStyle"],
                Setters =
                {
                    new Setter { Property = Label.FontSizeProperty, Value = resources["MinuteSize"] },
                    new Setter { Property = Label.TextColorProperty, Value = Color.White }
                }
            });
            resources.Add("AwaitingRSVPFrame", RsvpFrameStyle(Color.FromHex("#F5A623")));
            resources.Add("AcceptedRSVPFrame", RsvpFrameStyle(Color.FromHex("#4CAF50")));
            resources.Add("RejectedRSVPFrame", RsvpFrameStyle(Color.FromHex("#E53935")));

            // Home: menu tabs, news feed, weather
            resources.Add("InverseStringToBoolConverter", new InverseStringToBoolConverter());
            resources.Add("EmptyImageConverter", new EmptyImageConverter());
            resources.Add("MenuIconConverter", new MenuIconConverter());
            resources.Add("WeatherIconConverter", new WeatherIconConverter());
            resources.Add("WeatherIconColorConverter", new WeatherIconColorConverter());
            resources.Add("WeatherStatStyle", new Style(typeof(Label))
            {
                BasedOn = (Style)resources["RegularLabelStyle"],
                Setters =
                {
                    new Setter { Property = Label.FontSizeProperty, Value = resources["LittleSize"] },
                    new Setter { Property = Label.HorizontalTextAlignmentProperty, Value = TextAlignment.Center }
                }
            });

            // Documents: the documents list and UploadMediaPage
            resources.Add("GrayColor", Color.Gray);
            resources.Add("LargeSize", 20d);
            resources.Add("FileTypeIconConverter", new FileTypeIconConverter());

            // Surveys: SurveysPage looks these up from its own styles and question cards
            resources.Add("ErrorColor", Color.FromHex("#E53935"));
            resources.Add("SemiMediumSize", 15d);
            resources.Add("LargerSize", 24d);

            // Share with a friend and the profile page (ErrorColor comes from the Surveys block)
            resources.Add("BackgroundGrayColor", Color.FromHex("#F2F2F2"));

            // Activity detail and bookable activity pages
            resources.Add("DateTimeConverter", new DateTimeConverter());

            // Tickets: the ticket cards' names
            resources.Add("HeaderLabelStyle", new Style(typeof(Label)) { BasedOn = (Style)resources["BoldLabelStyle"] });

            // Host check-in: the guest rows' last-online badge; the frame-button base style
            resources.Add("LastOnlineBadgeConverter", new LastOnlineBadgeConverter());
            resources.Add("FrameButton", new Style(typeof(Frame))
            {
                Setters =
                {
                    new Setter { Property = Frame.HasShadowProperty, Value = false },
                    new Setter { Property = VisualElement.BackgroundColorProperty, Value = resources["PrimaryButtonColor"] }
                }
            });

            return resources;
        }

        /// <summary>
        /// An RSVP badge's frame in the badge's colour.
        /// </summary>
        private static Style RsvpFrameStyle(Color color)
        {
            return new Style(typeof(Frame))
            {
                Setters =
                {
                    new Setter { Property = Frame.PaddingProperty, Value = new Thickness(6, 2) },
                    new Setter { Property = Frame.HasShadowProperty, Value = false },
                    new Setter { Property = VisualElement.BackgroundColorProperty, Value = color }
                }
            };
        }

        /// <summary>
        /// A font by platform: Android names the asset file and the family ("file#family").
        /// </summary>
        private static OnPlatform<string> Font(string name)
        {
            return new OnPlatform<string>
            {
                Platforms =
                {
                    new On { Platform = new List<string> { Device.Android }, Value = $"{name}.ttf#Source Sans Pro" },
                    new On { Platform = new List<string> { Device.iOS }, Value = name }
                }
            };
        }
    }
}
