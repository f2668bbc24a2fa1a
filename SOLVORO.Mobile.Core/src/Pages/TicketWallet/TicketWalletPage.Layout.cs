using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Shapes;
using Xamarin.Forms.Xaml;
using SOLVORO.Mobile.Core.Controls;
using SOLVORO.Mobile.Core.Effects;
using SOLVORO.Mobile.Core.Extensions;

namespace SOLVORO.Mobile.Core.Pages.TicketWallet
{
    public partial class TicketWalletPage : ContentPage
    {
#if false // Repeats the constructor in TicketWalletPage.xaml.cs, which is kept; out of the build.
        public TicketWalletPage()
        {
            InitializeComponent();
        }
#endif

        /// <summary>
        /// Builds the page in code. The template loader's parent values include the template
        /// itself, so they can only be set after the template is created.
        /// </summary>
        private void InitializeComponent()
        {
            var titleView = new CustomTitleView();
            Page = this;
            Title = titleView;

            var resources = new ResourceDictionary();
            Resources = resources;

            var divisionLine = new Style(typeof(Line));
            divisionLine.Setters.Add(new Setter
            {
                Property = VisualElement.TranslationYProperty,
                Value = Device.RuntimePlatform == Device.Android ? 15d : Device.RuntimePlatform == Device.iOS ? 20d : 0d
            });
            divisionLine.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center });
            divisionLine.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Center });
            divisionLine.Setters.Add(new Setter { Property = Shape.StrokeDashArrayProperty, Value = new DoubleCollectionConverter().ConvertFromInvariantString("1,6") });
            divisionLine.Setters.Add(new Setter { Property = Line.X2Property, Value = 320d });
            divisionLine.Setters.Add(new Setter { Property = Shape.StrokeLineCapProperty, Value = PenLineCap.Square });
            divisionLine.Setters.Add(new Setter { Property = Shape.StrokeProperty, Value = new DynamicResource("DashboardWidgetHeadingColor") });
            divisionLine.Setters.Add(new Setter { Property = Shape.StrokeThicknessProperty, Value = 2d });
            resources.Add("DivisionLine", divisionLine);

            var subHeadingLabelStyle = new Style(typeof(Label))
            {
                BasedOn = (Style)Application.Current.Resources["BaseLabelStyle"]
            };
            subHeadingLabelStyle.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = Application.Current.Resources["SourceSansProBold"] });
            subHeadingLabelStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Color.Black });
            subHeadingLabelStyle.Setters.Add(new Setter { Property = Label.HorizontalTextAlignmentProperty, Value = TextAlignment.End });
            subHeadingLabelStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = Device.GetNamedSize(NamedSize.Medium, typeof(Label)) });
            subHeadingLabelStyle.Setters.Add(new Setter { Property = NumberOfLinesEffect.ApplyNumberOfLinesProperty, Value = false });
            subHeadingLabelStyle.Setters.Add(new Setter { Property = Label.LineBreakModeProperty, Value = LineBreakMode.WordWrap });
            resources.Add("SubHeadingLabelStyle", subHeadingLabelStyle);

            var saveStyle = new Style(typeof(Button))
            {
                BasedOn = (Style)Application.Current.Resources["ButtonStyle"]
            };
            saveStyle.Setters.Add(new Setter { Property = Button.FontSizeProperty, Value = 20d });
            saveStyle.Setters.Add(new Setter { Property = Button.PaddingProperty, Value = new Thickness(0d, 5d) });
            resources.Add("SaveStyle", saveStyle);

            var commonStates = new VisualStateGroup { Name = "CommonStates" };
            commonStates.States.Add(new VisualState { Name = "Normal" });
            var selectedState = new VisualState { Name = "Selected" };
            selectedState.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = new DynamicResource("DashboardBackgroundColor") });
            commonStates.States.Add(selectedState);
            var visualStateGroups = new VisualStateGroupList();
            visualStateGroups.Add(commonStates);
            var collectionViewItemStyle = new Style(typeof(Grid));
            collectionViewItemStyle.Setters.Add(new Setter { Property = VisualStateManager.VisualStateGroupsProperty, Value = visualStateGroups });
            resources.Add("CollectionViewItemStyle", collectionViewItemStyle);

            SetValue(NavigationPage.BackButtonTitleProperty, "");
            SetBinding(TitleProperty, Localised("TicketWalletPage_Title"));
            SetValue(NavigationPage.HasBackButtonProperty, false);

            titleView.SetBinding(CustomTitleView.TitleProperty, Localised("TicketWalletPage_Title"));
            titleView.SetBinding(CustomTitleView.ViewModelProperty, new Binding("."));

            var refreshIcon = new FontImageSource
            {
                Glyph = "\uF2F1",
                FontFamily = Device.RuntimePlatform == Device.iOS ? "FontAwesome5Pro-Regular"
                    : Device.RuntimePlatform == Device.Android ? "Fonts/FontAwesome-Regular.otf#" : null,
                Size = 16d
            };
            refreshIcon.SetDynamicResource(FontImageSource.ColorProperty, "NavbarTextColor");

            var refreshItem = new ToolbarItem { IconImageSource = refreshIcon };
            refreshItem.SetBinding(MenuItem.CommandProperty, new Binding("BindingContext.RefreshCommand", source: this));
            ((ICollection<ToolbarItem>)titleView.GetValue(CustomTitleView.ToolbarItemsProperty)).Add(refreshItem);
            SetValue(NavigationPage.TitleViewProperty, titleView);

            var rootGrid = new Grid();
            rootGrid.SetDynamicResource(VisualElement.BackgroundColorProperty, "DashboardBackgroundColor");

            var backgroundImage = new Image { Aspect = Aspect.AspectFill };
            backgroundImage.SetBinding(Image.SourceProperty, new Binding("BackgroundImage"));
            rootGrid.Children.Add(backgroundImage);

            var contentGrid = new Grid { Padding = new Thickness(10d, 10d, 10d, 0d) };
            var listLayout = new StackLayout();

            var ticketsView = new CollectionView
            {
                SelectionMode = SelectionMode.Single,
                BackgroundColor = Color.Transparent
            };
            ticketsView.SetBinding(ItemsView.ItemsSourceProperty, new Binding("Tickets"));
            ticketsView.SetBinding(SelectableItemsView.SelectedItemProperty, new Binding("SelectedItem", BindingMode.TwoWay));

            var noTicketsLabel = new Label
            {
                Padding = new Thickness(0d, 5d, 0d, 5d),
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.Center,
                MaxLines = 5
            };
            noTicketsLabel.SetBinding(Label.TextProperty, Localised("TicketWalletPage_NoTickets"));
            noTicketsLabel.SetDynamicResource(VisualElement.StyleProperty, "PageIntroductionStyle");
            var emptyLayout = new StackLayout();
            emptyLayout.Children.Add(noTicketsLabel);
            ticketsView.EmptyView = emptyLayout;

            var ticketTemplateLoader = new TicketCardTemplateLoader { root = this };
            var ticketTemplate = new DataTemplate(ticketTemplateLoader.LoadDataTemplate);
            ticketTemplateLoader.parentValues = new object[] { ticketTemplate, ticketsView, listLayout, contentGrid, rootGrid, this };
            ticketsView.ItemTemplate = ticketTemplate;

            listLayout.Children.Add(ticketsView);
            contentGrid.Children.Add(listLayout);
            rootGrid.Children.Add(contentGrid);

            var loadingView = new LoadingView();
            loadingView.SetBinding(BindingContextProperty, new Binding("."));
            rootGrid.Children.Add(loadingView);

            Content = rootGrid;
        }

        private static BindingBase Localised(string key)
        {
            // No service provider is passed; the key goes in as Text and the returned binding is
            // applied to the target property.
            return new CustomLocalisationExtension { Text = key }.ProvideValue(null);
        }
    }
}
