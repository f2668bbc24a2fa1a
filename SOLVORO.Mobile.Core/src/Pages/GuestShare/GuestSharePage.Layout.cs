/*
 * Builds the guest share page's view tree in code rather than in markup. It first creates
 * page-local styles from application resources, then builds a form of localised headings and
 * validated entries bound to the view model, then stacks background images, scroll views and a
 * loading overlay. The helper methods below fetch application resources, create localisation
 * bindings and assemble each form field.
 */
using SOLVORO.Mobile.Core.Behaviors;
using SOLVORO.Mobile.Core.Controls;
using SOLVORO.Mobile.Core.Effects;
using SOLVORO.Mobile.Core.Extensions;
using SOLVORO.Mobile.Core.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace SOLVORO.Mobile.Core.Pages.GuestShare
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GuestSharePage : ContentPage
    {
        public GuestSharePage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The style objects are passed straight to the views, and the same objects are also
        /// registered in Resources under their keys.
        /// </summary>
        private void InitializeComponent()
        {
            var subHeadingLabelStyle = new Style(typeof(Label))
            {
                BasedOn = (Style)AppResource("BaseLabelStyle"),
                Setters =
                {
                    new Setter { Property = Label.FontFamilyProperty, Value = AppResource("SourceSansProBold") },
                    new Setter { Property = Label.TextColorProperty, Value = new DynamicResource("DashboardWidgetTextColor") },
                    new Setter { Property = Label.HorizontalTextAlignmentProperty, Value = TextAlignment.Start },
                    new Setter { Property = Label.FontSizeProperty, Value = AppResource("MidMediumSize") },
                    new Setter { Property = NumberOfLinesEffect.ApplyNumberOfLinesProperty, Value = false },
                    new Setter { Property = Label.LineBreakModeProperty, Value = LineBreakMode.WordWrap }
                }
            };

            var placeholderColor = new OnPlatform<Color>
            {
                iOS = new Color(1d, 1d, 1d, 0.49803921580314636),
                Android = new Color(1d, 1d, 1d, 0.49803921580314636)
            };

            var formEntryStyle = new Style(typeof(Entry))
            {
                BasedOn = (Style)AppResource("EntryStyle"),
                Setters =
                {
                    new Setter { Property = Entry.FontSizeProperty, Value = AppResource("MediumSize") },
                    new Setter { Property = Entry.PlaceholderColorProperty, Value = placeholderColor },
                    new Setter { Property = HeightRequestProperty, Value = 40d },
                    new Setter { Property = Entry.FontFamilyProperty, Value = AppResource("SourceSansProBold") },
                    new Setter { Property = Entry.TextColorProperty, Value = new DynamicResource("DashboardWidgetTextColor") },
                    new Setter { Property = LineColorEffect.LineColorProperty, Value = new DynamicResource("BrandColor") },
                    new Setter { Property = View.MarginProperty, Value = new Thickness(0d) }
                }
            };

            var pickerStyle = new Style(typeof(Picker))
            {
                Setters =
                {
                    new Setter { Property = HeightRequestProperty, Value = 36d },
                    new Setter { Property = Picker.TextColorProperty, Value = AppResource("BlackColor") },
                    new Setter { Property = View.MarginProperty, Value = new Thickness(0d) }
                }
            };

            var haveAccountLabelStyle = new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = Label.FontFamilyProperty, Value = AppResource("SourceSansProRegular") },
                    new Setter { Property = Label.FontSizeProperty, Value = AppResource("MidMediumSize") },
                    new Setter { Property = Label.TextColorProperty, Value = Color.White }
                }
            };

            var signUpLabelStyle = new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = Label.FontFamilyProperty, Value = AppResource("SourceSansProRegular") },
                    new Setter { Property = Label.FontSizeProperty, Value = AppResource("MidMediumSize") },
                    new Setter { Property = Label.TextColorProperty, Value = Color.White },
                    new Setter { Property = Label.FontAttributesProperty, Value = FontAttributes.Bold }
                }
            };

            var bodyLabelStyle = new Style(typeof(Label))
            {
                BasedOn = (Style)AppResource("RegularLabelStyle"),
                Setters =
                {
                    new Setter { Property = NumberOfLinesEffect.ApplyNumberOfLinesProperty, Value = false },
                    new Setter { Property = Label.LineBreakModeProperty, Value = LineBreakMode.WordWrap },
                    new Setter { Property = View.MarginProperty, Value = new Thickness(0d, 10d, 0d, 10d) },
                    new Setter { Property = Label.TextColorProperty, Value = AppResource("BlackColor") },
                    new Setter { Property = Label.FontSizeProperty, Value = AppResource("LittleSize") }
                }
            };

            var introductionLabelStyle = CreateEmphasisedLabelStyle();
            var instructionLabelStyle = CreateEmphasisedLabelStyle();

            var resources = new ResourceDictionary
            {
                { "SubHeadingLabelStyle", subHeadingLabelStyle },
                { "FormEntryStyle", formEntryStyle },
                { "PickerStyle", pickerStyle },
                { "HaveAccountLabelStyle", haveAccountLabelStyle },
                { "SignUpLabelStyle", signUpLabelStyle },
                { "BodyLabelStyle", bodyLabelStyle },
                { "IntroductionLabelStyle", introductionLabelStyle },
                { "InstructionLabelStyle", instructionLabelStyle }
            };
            Resources = resources;

            var stringCaseConverter = (IValueConverter)AppResource("StringCaseConverter");
            SetBinding(TitleProperty, new Binding("Title", converter: stringCaseConverter, converterParameter: "u"));
            NavigationPage.SetHasBackButton(this, false);

            var titleView = new CustomTitleView();
            titleView.SetBinding(CustomTitleView.TitleProperty, new Binding("Title", converter: stringCaseConverter, converterParameter: "u"));
            titleView.SetBinding(CustomTitleView.ViewModelProperty, new Binding("."));
            NavigationPage.SetTitleView(this, titleView);
            Title = titleView;

            var informationLabel = new Label
            {
                Margin = new Thickness(0d, 0d, 0d, 30d),
                MaxLines = 5,
                Style = introductionLabelStyle
            };
            informationLabel.SetBinding(Label.TextProperty, Localised("GuestSharePage_Information"));

            var emailEntry = CreateValidatedEntry("Email", "Email", "GuestSharePage_EmailPlaceholder", formEntryStyle);
            emailEntry.IsSpellCheckEnabled = false;
            emailEntry.Keyboard = Keyboard.Email;
            Email = emailEntry;

            var contactNumberEntry = CreateValidatedEntry("ContactNumber", "ContactNumber", "GuestSharePage_ContactNumberPlaceholder", formEntryStyle);
            contactNumberEntry.Keyboard = Keyboard.Telephone;

            var sendButton = new Button
            {
                AutomationId = "signin",
                Style = (Style)AppResource("ButtonStyle")
            };
            sendButton.SetBinding(Button.CommandProperty, new Binding("SubmitCommand"));
            sendButton.SetBinding(Button.TextProperty, Localised("GuestSharePage_Send"));

            var formStack = new StackLayout
            {
                Spacing = 10d,
                Children =
                {
                    informationLabel,
                    CreateHeading("GuestSharePage_Email", subHeadingLabelStyle),
                    emailEntry,
                    CreateHeading("GuestSharePage_FirstName", subHeadingLabelStyle),
                    CreateValidatedEntry("FirstName", "FirstName", "GuestSharePage_FirstNamePlaceholder", formEntryStyle),
                    CreateHeading("GuestSharePage_LastName", subHeadingLabelStyle),
                    CreateValidatedEntry("LastName", "LastName", "GuestSharePage_LastNamePlaceholder", formEntryStyle),
                    CreateHeading("GuestSharePage_ContactNumber", subHeadingLabelStyle),
                    contactNumberEntry,
                    sendButton
                }
            };

            var formGrid = new Grid
            {
                Padding = new Thickness(20d),
                RowDefinitions = { new RowDefinition { Height = GridLength.Star } },
                ColumnDefinitions = { new ColumnDefinition { Width = GridLength.Star } }
            };
            formGrid.Children.Add(formStack);

            var contentGrid = new Grid();
            contentGrid.SetDynamicResource(BackgroundColorProperty, "DashboardBackgroundColor");
            contentGrid.SetBinding(IsVisibleProperty, new Binding("IsBusy", converter: (IValueConverter)AppResource("InverseBoolConverter")));
            contentGrid.Children.Add(CreateBackgroundImage());
            contentGrid.Children.Add(new ScrollView { Content = formGrid });

            var rootGrid = new Grid();
            rootGrid.SetDynamicResource(BackgroundColorProperty, "DashboardBackgroundColor");
            rootGrid.Children.Add(CreateBackgroundImage());
            rootGrid.Children.Add(new ScrollView { Content = contentGrid });

            var loadingView = new LoadingView();
            loadingView.SetBinding(BindingContextProperty, new Binding("."));
            rootGrid.Children.Add(loadingView);

            Content = rootGrid;
        }

        private static object AppResource(string key)
        {
            // Application.Current must already be set, with each requested key present, before the
            // page is constructed.
            return Application.Current.Resources[key];
        }

        private static BindingBase Localised(string key)
        {
            // A null service provider is passed, so the extension has to build its binding from
            // Text alone.
            return new CustomLocalisationExtension { Text = key }.ProvideValue(null);
        }

        /// <summary>
        /// Each call returns a new Style, so the introduction and instruction styles are separate
        /// objects.
        /// </summary>
        private static Style CreateEmphasisedLabelStyle()
        {
            return new Style(typeof(Label))
            {
                BasedOn = (Style)AppResource("BaseLabelStyle"),
                Setters =
                {
                    new Setter { Property = Label.FontFamilyProperty, Value = AppResource("SourceSansProBold") },
                    new Setter { Property = Label.TextColorProperty, Value = new DynamicResource("DashboardWidgetTextColor") },
                    new Setter { Property = Label.FontSizeProperty, Value = AppResource("MediumSize") },
                    new Setter { Property = NumberOfLinesEffect.ApplyNumberOfLinesProperty, Value = false },
                    new Setter { Property = Label.LineBreakModeProperty, Value = LineBreakMode.WordWrap }
                }
            };
        }

        private static Image CreateBackgroundImage()
        {
            var image = new Image { Aspect = Aspect.AspectFill };
            image.SetBinding(Image.SourceProperty, new Binding("BackgroundImage"));
            return image;
        }

        private static Label CreateHeading(string textKey, Style style)
        {
            var label = new Label { Style = style };
            label.SetBinding(Label.TextProperty, Localised(textKey));
            return label;
        }

        private static Entry CreateValidatedEntry(string field, string validityPath, string placeholderKey, Style style)
        {
            var entry = new Entry { ReturnType = ReturnType.Next };
            // The binding path is the field's Value, so "Email" becomes "Email.Value", kept in
            // sync both ways.
            entry.SetBinding(Entry.TextProperty, new Binding(field + ".Value", BindingMode.TwoWay));
            entry.SetBinding(Entry.PlaceholderProperty, Localised(placeholderKey));
            entry.Style = style;

            var validOnFocus = new TurnValidOnFocusBehavior();
            // Every caller passes the same string for validityPath and field, so the behaviour
            // gets the same object whose Value and IsValid are bound.
            validOnFocus.SetBinding(TurnValidOnFocusBehavior.ValidityObjectProperty, new Binding(validityPath));
            entry.Behaviors.Add(validOnFocus);

            // While IsValid matches "False", the underline takes ErrorColor, and it reverts once
            // the value changes.
            var invalidTrigger = new DataTrigger(typeof(Entry))
            {
                Binding = new Binding(field + ".IsValid"),
                Value = "False"
            };
            invalidTrigger.Setters.Add(new Setter { Property = LineColorEffect.LineColorProperty, Value = AppResource("ErrorColor") });
            entry.Triggers.Add(invalidTrigger);

            return entry;
        }
    }
}
