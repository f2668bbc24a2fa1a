/*
 * Lays out the sign-up completion page entirely in code. Page-local styles and converters from
 * CreateResources are built on top of application-wide resources, and the row builders then look
 * them up by key. Texts are bound through CustomLocalisationExtension via Localise instead of
 * being set once. Each view is bound to its data by property path, so nothing here refers to a
 * view model type directly; only the photo taps go to a handler on the page, OnImageTapped.
 */
using SOLVORO.Mobile.Core.Controls;
using SOLVORO.Mobile.Core.Converters;
using SOLVORO.Mobile.Core.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SOLVORO.Mobile.Core.Pages
{
    public partial class CompleteSignUpPage
    {
        /// <summary>
        /// Builds the page in code: profile photo, one row per registration field (from
        /// CreateRegisterFieldView), the guest groups (GuestGroupTemplate), the search toggle and
        /// the submit button, with the loading overlay on top. The page-local resources come first,
        /// because the row builders look their styles and converters up while building.
        /// </summary>
        private void InitializeComponent()
        {
            Resources = CreateResources();
            this.SetBinding(TitleProperty, "Title");
            BackgroundColor = (Color)FindResource("BackgroundColor");

            var content = new StackLayout { Padding = new Thickness(20) };

            var photo = new Image { HeightRequest = 100, WidthRequest = 100, HorizontalOptions = LayoutOptions.Center, Aspect = Aspect.AspectFill };
            photo.SetBinding(Image.SourceProperty, "ProfilePhoto");
            var photoLabel = new Label { Style = (Style)FindResource("SubHeadingLabelStyle"), HorizontalTextAlignment = TextAlignment.Center };
            photoLabel.SetBinding(Label.TextProperty, Localise("CompleteSignUpPage_ChoosePhoto"));
            foreach (var view in new View[] { photo, photoLabel })
            {
                var tap = new TapGestureRecognizer();
                tap.Tapped += OnImageTapped;
                view.GestureRecognizers.Add(tap);
                content.Children.Add(view);
            }

            var fields = new StackLayout();
            fields.SetBinding(BindableLayout.ItemsSourceProperty, "Fields");
            BindableLayout.SetItemTemplate(fields, new DataTemplate(CreateRegisterFieldView));
            content.Children.Add(fields);

            var groups = new StackLayout();
            groups.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsSearchForUser", converter: (IValueConverter)FindResource("InverseBoolConverter")));
            var groupsLabel = new Label { Style = (Style)FindResource("SubHeadingLabelStyle") };
            groupsLabel.SetBinding(Label.TextProperty, Localise("CompleteSignUpPage_Groups"));
            groups.Children.Add(groupsLabel);
            var groupList = new StackLayout();
            groupList.SetBinding(BindableLayout.ItemsSourceProperty, "GuestGroups");
            BindableLayout.SetItemTemplate(groupList, new DataTemplate(() => new GuestGroupTemplate().LoadDataTemplate()));
            groups.Children.Add(groupList);
            content.Children.Add(groups);

            var searchButton = new Button { Style = (Style)FindResource("SwitchEventStyle") };
            searchButton.SetBinding(Button.CommandProperty, "SearchForUserCommand");
            searchButton.SetBinding(Button.TextProperty, Localise("CompleteSignUpPage_SearchForUser"));
            content.Children.Add(searchButton);

            var submitButton = new Button { Style = (Style)FindResource("ButtonStyle") };
            submitButton.SetBinding(Button.CommandProperty, "SubmitCommand");
            submitButton.SetBinding(Button.TextProperty, Localise("CompleteSignUpPage_Submit"));
            content.Children.Add(submitButton);

            var rootGrid = new Grid();
            rootGrid.Children.Add(new ScrollView { Content = content });

            var loadingView = new LoadingView();
            loadingView.SetBinding(BindableObject.BindingContextProperty, ".");
            rootGrid.Children.Add(loadingView);

            Content = rootGrid;
        }

        /// <summary>
        /// One option of a dropdown that takes several: a check box and the option's text.
        /// </summary>
        View CreateDropdownOptionView()
        {
            // Column 0 is fixed at 50 units for the check box, and the text takes the rest of the
            // width.
            var grid = new Grid { ColumnDefinitions = { new ColumnDefinition { Width = new GridLength(50) }, new ColumnDefinition { Width = GridLength.Star } } };

            var checkBox = new CheckBox();
            // Two-way, so ticking or clearing the box writes IsSelected back on the option bound
            // to this row.
            checkBox.SetBinding(CheckBox.IsCheckedProperty, "IsSelected", BindingMode.TwoWay);
            grid.Children.Add(checkBox);

            var label = new Label { Style = (Style)FindResource("SubHeadingLabelStyle"), VerticalTextAlignment = TextAlignment.Center };
            Grid.SetColumn(label, 1);
            label.SetBinding(Label.TextProperty, "Value");
            grid.Children.Add(label);

            return grid;
        }

        /// <summary>
        /// The styles, colours and converters the row builders look up.
        /// </summary>
        ResourceDictionary CreateResources()
        {
            // The application dictionary must already hold BaseLabelStyle, LittleSize, EntryStyle,
            // WhiteColor and ButtonStyle, since each is read by key while this dictionary is
            // built.
            var app = Application.Current.Resources;
            // The Style entries are based on the app's styles, so they keep those setters and
            // override only the ones given here. The sub-heading font is set as a dynamic
            // resource, so it follows later changes to SubHeadingFontFamily.
            return new ResourceDictionary
            {
                { "ErrorColor", Color.FromHex("#E53935") },
                { "NullToBoolConverter", new NullToBoolConverter() },
                { "IsRegistrationFieldTypeConverter", new IsRegistrationFieldTypeConverter() },
                { "IsNotRegistrationFieldTypeConverter", new IsNotRegistrationFieldTypeConverter() },
                { "IsCustomFieldTypeConverter", new IsRegistrationFieldTypeConverter() },
                { "SubHeadingLabelStyle", new Style(typeof(Label))
                    {
                        BasedOn = (Style)app["BaseLabelStyle"],
                        Setters =
                        {
                            new Setter { Property = Label.FontFamilyProperty, Value = new Xamarin.Forms.Internals.DynamicResource("SubHeadingFontFamily") },
                            new Setter { Property = Label.FontSizeProperty, Value = app["LittleSize"] }
                        }
                    }
                },
                { "FormEntryStyle", new Style(typeof(Entry))
                    {
                        BasedOn = (Style)app["EntryStyle"],
                        Setters = { new Setter { Property = VisualElement.HeightRequestProperty, Value = 36d } }
                    }
                },
                { "PickerStyle", new Style(typeof(Picker))
                    {
                        Setters =
                        {
                            new Setter { Property = VisualElement.HeightRequestProperty, Value = 36d },
                            new Setter { Property = Picker.TextColorProperty, Value = app["WhiteColor"] }
                        }
                    }
                },
                { "EntryContainer", new Style(typeof(StackLayout)) { Setters = { new Setter { Property = Xamarin.Forms.Layout.PaddingProperty, Value = new Thickness(4, 0) } } } },
                { "SwitchEventStyle", new Style(typeof(Button))
                    {
                        BasedOn = (Style)app["ButtonStyle"],
                        Setters = { new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.Transparent } }
                    }
                }
            };
        }

        /// <summary>
        /// Returns the binding that CustomLocalisationExtension provides for the key, with no
        /// service provider passed; callers set it on Text properties.
        /// </summary>
        static BindingBase Localise(string key)
        {
            return new CustomLocalisationExtension { Text = key }.ProvideValue(null);
        }
    }
}
