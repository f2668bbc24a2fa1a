/*
 * Builds the sign-up page's whole visual tree in code, with a background image, a scrolling column
 * of controls and a loading overlay on top. The column holds a logo, a description, a barcode
 * scanner with an animation layered over it, a numeric code entry and three buttons. The
 * constructor hides the navigation bar and then builds the content. InitializeComponent installs
 * the page's own styles first, so that GetStaticResource finds them on the page before falling
 * back to the application's resources. Almost every value shown and each command comes from
 * bindings to paths on the page's binding context, and texts come through Localise bindings.
 */
using System;
using SOLVORO.Mobile.Core.ViewModels.Authentication;
using Lottie.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ZXing.Net.Mobile.Forms;

namespace SOLVORO.Mobile.Core.Pages
{
    public partial class SignUpPage : ContentPage
    {
        #region Fields

        /// <summary>
        /// Assigned in InitializeComponent, so it is null until the constructor has run.
        /// </summary>
        private ScrollView mainScroll;
        /// <summary>
        /// Its enabled, visible, scanning, analysing and result states are all bound to the binding
        /// context rather than set in code.
        /// </summary>
        private ZXingScannerView scanner;
        /// <summary>
        /// Shares the scanner's single 300-unit grid row and is added after it, so it draws over
        /// the camera view at 0.4 opacity.
        /// </summary>
        private AnimationView CodeAnimationView;

        #endregion

        #region Constructors

        /// <summary>
        /// Hides the navigation bar, then builds all content and resources through
        /// InitializeComponent.
        /// </summary>
        public SignUpPage()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            InitializeComponent();
        }

        #endregion

        #region Layout

        /// <summary>
        /// Resources must be assigned before the first GetStaticResource call, because
        /// IntroductionLabelStyle, CodeEntryStyle, RegisterButtonStyle and SwitchEventStyle exist
        /// only in the page dictionary; moved later, those lookups reach only the application and
        /// throw unless it defines the same keys. rootGrid has one cell, so children stack in
        /// insertion order: background image, then the scroll view, then the loading view on top.
        /// The scanner is shown and enabled only while IsScanning is true.
        /// </summary>
        private void InitializeComponent()
        {
            Title = "";
            NavigationPage.SetBackButtonTitle(this, "");
            Resources = CreateResources();

            var rootGrid = new Grid();
            SetValue(Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.UseSafeAreaProperty, true);
            rootGrid.BackgroundColor = (Color)GetStaticResource("BackgroundColor");

            var backgroundImage = new Image();
            backgroundImage.SetBinding(Image.SourceProperty, "LoginBackgroundImage");
            backgroundImage.Aspect = Aspect.AspectFill;
            rootGrid.Children.Add(backgroundImage);

            var contentGrid = new Grid
            {
                Padding = new Thickness(20),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                RowDefinitions = { new RowDefinition { Height = GridLength.Star } },
                ColumnDefinitions = { new ColumnDefinition { Width = GridLength.Star } }
            };

            var contentStack = new StackLayout
            {
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            var logoImage = new Image
            {
                Aspect = Aspect.AspectFit,
                Margin = new Thickness(40, 0, 40, 0),
                WidthRequest = 300,
                HeightRequest = 150,
                HorizontalOptions = LayoutOptions.Center
            };
            logoImage.SetBinding(Image.SourceProperty, "BrandLogo");
            contentStack.Children.Add(logoImage);

            var descriptionLabel = new Label();
            descriptionLabel.SetBinding(Label.TextProperty, Localise("SignUpPage_Description"));
            descriptionLabel.Margin = new Thickness(0, 10, 0, 10);
            descriptionLabel.MaxLines = 5;
            descriptionLabel.HorizontalTextAlignment = TextAlignment.Center;
            descriptionLabel.VerticalTextAlignment = TextAlignment.Center;
            descriptionLabel.SetDynamicResource(Label.TextColorProperty, "IntroductionColor");
            descriptionLabel.Style = (Style)GetStaticResource("IntroductionLabelStyle");
            contentStack.Children.Add(descriptionLabel);

            var scannerGrid = new Grid
            {
                RowDefinitions = { new RowDefinition { Height = new GridLength(300) } }
            };

            scanner = new ZXingScannerView { StyleId = "scanner" };
            scanner.SetBinding(ZXingScannerView.OptionsProperty, "Options");
            scanner.VerticalOptions = LayoutOptions.FillAndExpand;
            scanner.HorizontalOptions = LayoutOptions.Center;
            scanner.SetBinding(VisualElement.IsEnabledProperty, "IsScanning");
            scanner.SetBinding(VisualElement.IsVisibleProperty, "IsScanning");
            scanner.WidthRequest = 300;
            scanner.SetBinding(ZXingScannerView.IsScanningProperty, "IsScanning");
            scanner.SetBinding(ZXingScannerView.IsAnalyzingProperty, "IsAnalyzing");
            scanner.SetBinding(ZXingScannerView.ResultProperty, "Result", BindingMode.TwoWay);
            scannerGrid.Children.Add(scanner);

            CodeAnimationView = new AnimationView { StyleId = "CodeAnimationView" };
            CodeAnimationView.SetValue(AnimationView.AnimationProperty, "animation/code.json");
            CodeAnimationView.HeightRequest = 300;
            CodeAnimationView.WidthRequest = 300;
            CodeAnimationView.Opacity = 0.4;
            CodeAnimationView.SetValue(AnimationView.RepeatModeProperty, RepeatMode.Reverse);
            CodeAnimationView.SetValue(AnimationView.SpeedProperty, 1f);
            CodeAnimationView.SetValue(AnimationView.AutoPlayProperty, true);
            CodeAnimationView.VerticalOptions = LayoutOptions.Center;
            CodeAnimationView.HorizontalOptions = LayoutOptions.Center;
            scannerGrid.Children.Add(CodeAnimationView);

            contentStack.Children.Add(scannerGrid);

            var uniqueCodeLabel = new Label();
            uniqueCodeLabel.SetBinding(Label.TextProperty, Localise("SignUpPage_UniqueCode"));
            uniqueCodeLabel.HorizontalTextAlignment = TextAlignment.Center;
            uniqueCodeLabel.Margin = new Thickness(0, 10, 0, 10);
            uniqueCodeLabel.Style = (Style)GetStaticResource("IntroductionLabelStyle");
            contentStack.Children.Add(uniqueCodeLabel);

            var codeEntry = new Controls.EntryMoveNextControl();
            codeEntry.MaxLength = 8;
            codeEntry.Margin = new Thickness(0, 10);
            codeEntry.Style = (Style)GetStaticResource("CodeEntryStyle");
            codeEntry.SetValue(Core.Effects.LineColorEffect.LineColorProperty, Color.White);
            codeEntry.SetBinding(Entry.PlaceholderProperty, Localise("SignUpPage_UniqueCodePlaceholder"));
            codeEntry.Keyboard = Keyboard.Numeric;
            codeEntry.ReturnType = ReturnType.Done;
            codeEntry.SetBinding(Entry.ReturnCommandProperty, "RegisterCommand");
            codeEntry.HorizontalOptions = LayoutOptions.FillAndExpand;
            codeEntry.HorizontalTextAlignment = TextAlignment.Center;
            codeEntry.SetBinding(Entry.TextProperty, "UniqueCode.Value", BindingMode.TwoWay);
            codeEntry.VerticalOptions = LayoutOptions.End;
            contentStack.Children.Add(codeEntry);

            var registerButton = new Button();
            registerButton.SetBinding(Button.CommandProperty, "RegisterCommand");
            registerButton.SetBinding(Button.TextProperty, Localise("SignUpPage_Register"));
            registerButton.AutomationId = "signin";
            registerButton.Style = (Style)GetStaticResource("RegisterButtonStyle");
            contentStack.Children.Add(registerButton);

            var switchEventButton = new Button();
            switchEventButton.SetBinding(VisualElement.IsVisibleProperty, "HasMultipleEvents");
            switchEventButton.SetBinding(Button.CommandProperty, "SwitchEventCommand");
            switchEventButton.SetBinding(Button.TextProperty, Localise("SignUpPage_ChooseEvent"));
            switchEventButton.Style = (Style)GetStaticResource("SwitchEventStyle");
            contentStack.Children.Add(switchEventButton);

            var readNfcButton = new Button();
            readNfcButton.SetBinding(Button.CommandProperty, "ReadNFCCommand");
            readNfcButton.SetBinding(VisualElement.IsVisibleProperty, "IsShowScanAgain");
            readNfcButton.SetBinding(Button.TextProperty, Localise("SignUpPage_ReadNFCAgain"));
            readNfcButton.Style = (Style)GetStaticResource("SwitchEventStyle");
            contentStack.Children.Add(readNfcButton);

            contentGrid.Children.Add(contentStack);

            mainScroll = new ScrollView { StyleId = "mainScroll" };
            mainScroll.Content = contentGrid;
            rootGrid.Children.Add(mainScroll);

            var loadingView = new Controls.LoadingView();
            loadingView.SetBinding(BindableObject.BindingContextProperty, ".");
            rootGrid.Children.Add(loadingView);

            Content = rootGrid;
        }

        /// <summary>
        /// While this runs, the new dictionary is not yet the page's Resources, so each
        /// GetStaticResource call here can't see the styles being built. Base keys such as
        /// BaseLabelStyle, EntryStyle and ButtonStyle must come from the application, or the call
        /// throws. Static values are fixed when the page is built; values wrapped by Dynamic follow
        /// later changes to their keys.
        /// </summary>
        private ResourceDictionary CreateResources()
        {
            var resources = new ResourceDictionary();

            // The font family is dynamic so a theme change updates it, while the colour and size
            // are fixed here.
            resources.Add("SubHeadingLabelStyle", new Style(typeof(Label))
            {
                BasedOn = (Style)GetStaticResource("BaseLabelStyle"),
                Setters =
                {
                    new Setter { Property = Label.FontFamilyProperty, Value = Dynamic("SubHeadingFontFamily") },
                    new Setter { Property = Label.TextColorProperty, Value = Color.White },
                    new Setter { Property = Label.HorizontalTextAlignmentProperty, Value = TextAlignment.Start },
                    new Setter { Property = Label.FontSizeProperty, Value = GetStaticResource("LittleSize") },
                    new Setter { Property = Core.Effects.NumberOfLinesEffect.ApplyNumberOfLinesProperty, Value = false },
                    new Setter { Property = Label.LineBreakModeProperty, Value = LineBreakMode.WordWrap }
                }
            });

            // Font size and placeholder colour are chosen once from Device.RuntimePlatform: on iOS
            // the size is 14, on any other platform it is 12.
            resources.Add("FormEntryStyle", new Style(typeof(Entry))
            {
                BasedOn = (Style)GetStaticResource("EntryStyle"),
                Setters =
                {
                    new Setter { Property = VisualElement.HeightRequestProperty, Value = 36d },
                    new Setter { Property = Entry.FontSizeProperty, Value = Device.RuntimePlatform == Device.iOS ? 14d : 12d },
                    new Setter
                    {
                        Property = Entry.PlaceholderColorProperty,
                        Value = Device.RuntimePlatform == Device.iOS ? Color.FromHex("#7F000000") : Color.FromHex("#3FFFFFFF")
                    },
                    new Setter { Property = Entry.TextColorProperty, Value = Color.White },
                    new Setter { Property = View.MarginProperty, Value = new Thickness(0) }
                }
            });

            // Has no BasedOn, so a picker gets only these three setters on top of its defaults.
            resources.Add("PickerStyle", new Style(typeof(Picker))
            {
                Setters =
                {
                    new Setter { Property = VisualElement.HeightRequestProperty, Value = 36d },
                    new Setter { Property = Picker.TextColorProperty, Value = GetStaticResource("WhiteColor") },
                    new Setter { Property = View.MarginProperty, Value = new Thickness(0) }
                }
            });

            // Used by the register button, whose command and text are bound in
            // InitializeComponent.
            resources.Add("RegisterButtonStyle", new Style(typeof(Button))
            {
                BasedOn = (Style)GetStaticResource("ButtonStyle"),
                Setters =
                {
                    new Setter { Property = VisualElement.BackgroundColorProperty, Value = GetStaticResource("PrimaryButtonColor") },
                    new Setter { Property = Button.FontFamilyProperty, Value = Dynamic("SubHeadingFontFamily") },
                    new Setter { Property = Button.TextColorProperty, Value = GetStaticResource("PrimaryButtonTextColor") }
                }
            });

            resources.Add("HaveAccountLabelStyle", new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = Label.FontFamilyProperty, Value = Dynamic("FontFamily") },
                    new Setter { Property = Label.FontSizeProperty, Value = GetStaticResource("MidMediumSize") },
                    new Setter { Property = Label.TextColorProperty, Value = Color.White }
                }
            });

            resources.Add("SignUpLabelStyle", new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = Label.FontFamilyProperty, Value = Dynamic("FontFamily") },
                    new Setter { Property = Label.FontSizeProperty, Value = GetStaticResource("MidMediumSize") },
                    new Setter { Property = Label.TextColorProperty, Value = Color.White },
                    new Setter { Property = Label.FontAttributesProperty, Value = FontAttributes.Bold }
                }
            });

            // Turning ApplyNumberOfLines off leaves line wrapping to the WordWrap break mode set
            // next to it.
            resources.Add("BodyLabelStyle", new Style(typeof(Label))
            {
                BasedOn = (Style)GetStaticResource("RegularLabelStyle"),
                Setters =
                {
                    new Setter { Property = Core.Effects.NumberOfLinesEffect.ApplyNumberOfLinesProperty, Value = false },
                    new Setter { Property = Label.LineBreakModeProperty, Value = LineBreakMode.WordWrap },
                    new Setter { Property = Label.FontFamilyProperty, Value = Dynamic("FontFamily") },
                    new Setter { Property = View.MarginProperty, Value = new Thickness(0, 10, 0, 10) },
                    new Setter { Property = Label.TextColorProperty, Value = GetStaticResource("BodyTextColor") },
                    new Setter { Property = Label.FontSizeProperty, Value = GetStaticResource("LittleSize") }
                }
            });

            // Both the description and the unique-code labels use this. The description label also
            // sets TextColor as a dynamic resource, and that value on the element takes precedence
            // over this style's BodyTextColor setter.
            resources.Add("IntroductionLabelStyle", new Style(typeof(Label))
            {
                BasedOn = (Style)GetStaticResource("BoldLabelStyle"),
                Setters =
                {
                    new Setter { Property = Label.TextColorProperty, Value = GetStaticResource("BodyTextColor") },
                    new Setter { Property = Label.HorizontalTextAlignmentProperty, Value = TextAlignment.Center },
                    new Setter { Property = Core.Effects.NumberOfLinesEffect.ApplyNumberOfLinesProperty, Value = false },
                    new Setter { Property = Label.FontSizeProperty, Value = GetStaticResource("MediumSize") },
                    new Setter { Property = Label.LineBreakModeProperty, Value = LineBreakMode.WordWrap }
                }
            });

            // The style sets LineColor to Transparent, but codeEntry sets LineColor to White
            // directly on itself, and that value wins over the style.
            resources.Add("CodeEntryStyle", new Style(typeof(Entry))
            {
                Triggers =
                {
                    new Trigger(typeof(Entry))
                    {
                        // While the entry has focus the trigger sets Opacity to 1; when focus is
                        // lost, Opacity returns to the value it had before.
                        Property = VisualElement.IsFocusedProperty,
                        Value = true,
                        Setters =
                        {
                            new Setter { Property = VisualElement.OpacityProperty, Value = 1d }
                        }
                    }
                },
                Setters =
                {
                    new Setter { Property = Entry.FontFamilyProperty, Value = Dynamic("HeadingFontFamily") },
                    new Setter { Property = Entry.TextColorProperty, Value = GetStaticResource("BodyTextColor") },
                    new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.FromHex("#0fcccccc") },
                    new Setter { Property = Entry.PlaceholderColorProperty, Value = GetStaticResource("BodyPlaceholderColor") },
                    new Setter { Property = Entry.CharacterSpacingProperty, Value = 1d },
                    new Setter { Property = Core.Effects.LineColorEffect.LineColorProperty, Value = Color.Transparent },
                    new Setter { Property = Entry.FontSizeProperty, Value = GetStaticResource("HugeSize") },
                    new Setter { Property = Entry.HorizontalTextAlignmentProperty, Value = TextAlignment.Center }
                }
            });

            // Opacity 0.5 dims the whole label, text included, on top of the white text colour.
            resources.Add("LegalLabelStyle", new Style(typeof(Label))
            {
                BasedOn = (Style)GetStaticResource("BaseLabelStyle"),
                Setters =
                {
                    new Setter { Property = Label.FontFamilyProperty, Value = Dynamic("FontFamily") },
                    new Setter { Property = Label.TextColorProperty, Value = Color.White },
                    new Setter { Property = VisualElement.OpacityProperty, Value = 0.5 },
                    new Setter { Property = Label.FontSizeProperty, Value = GetStaticResource("MinuteSize") },
                    new Setter { Property = Core.Effects.NumberOfLinesEffect.ApplyNumberOfLinesProperty, Value = false },
                    new Setter { Property = Label.LineBreakModeProperty, Value = LineBreakMode.WordWrap }
                }
            });

            // Shared by the switch-event and read-NFC buttons; the transparent background leaves
            // only the text showing.
            resources.Add("SwitchEventStyle", new Style(typeof(Button))
            {
                BasedOn = (Style)GetStaticResource("ButtonStyle"),
                Setters =
                {
                    new Setter { Property = Button.FontFamilyProperty, Value = Dynamic("SubHeadingFontFamily") },
                    new Setter { Property = Button.FontSizeProperty, Value = GetStaticResource("MediumSize") },
                    new Setter { Property = VisualElement.HeightRequestProperty, Value = 40d },
                    new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.Transparent },
                    new Setter { Property = Button.TextColorProperty, Value = GetStaticResource("BodyTextColor") }
                }
            });

            return resources;
        }

        /// <summary>
        /// Page keys shadow application keys with the same name, because the page dictionary is
        /// searched first.
        /// </summary>
        private object GetStaticResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;

            // If Application.Current is null this step is skipped, so a missing page key goes
            // straight to the exception.
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;

            // Reports the missing key in the message, and the error surfaces while the page is
            // being constructed.
            throw new ArgumentException($"Static resource '{key}' not found.", nameof(key));
        }

        /// <summary>
        /// Used as a Setter value, the wrapper makes the style look the key up as a dynamic
        /// resource instead of copying its current value.
        /// </summary>
        private static Xamarin.Forms.Internals.DynamicResource Dynamic(string key)
        {
            return new Xamarin.Forms.Internals.DynamicResource(key);
        }

        /// <summary>
        /// Calls the extension directly with a null service provider, and its result is applied as
        /// the binding for Text or Placeholder properties.
        /// </summary>
        private static BindingBase Localise(string key)
        {
            return new Extensions.CustomLocalisationExtension { Text = key }.ProvideValue(null);
        }

        #endregion
    }
}
