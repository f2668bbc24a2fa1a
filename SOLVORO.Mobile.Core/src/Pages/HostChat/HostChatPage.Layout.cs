/*
 * Builds the host chat page in code: a navbar title with a refresh button and a ChatSessions
 * subtitle, over a chat list that is hidden while IsBusy.
 */
using System.Collections.ObjectModel;
using SOLVORO.Mobile.Core.Controls;
using SOLVORO.Mobile.Core.Effects;
using SOLVORO.Mobile.Core.Extensions;
using SOLVORO.Mobile.Core.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace SOLVORO.Mobile.Core.Pages.HostChat
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HostChatPage : ContentPage
    {
        public HostChatPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The loading view is added to the root grid last, so it draws on top of the background
        /// and the chat list.
        /// </summary>
        private void InitializeComponent()
        {
            var subHeadingLabelStyle = new Style(typeof(Label))
            {
                BasedOn = (Style)Application.Current.Resources["BoldLabelStyle"]
            };
            subHeadingLabelStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = new DynamicResource("LoginBodyTextColor") });
            subHeadingLabelStyle.Setters.Add(new Setter { Property = Label.HorizontalTextAlignmentProperty, Value = TextAlignment.Start });
            subHeadingLabelStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = Device.GetNamedSize(NamedSize.Small, typeof(Label)) });
            subHeadingLabelStyle.Setters.Add(new Setter { Property = NumberOfLinesEffect.ApplyNumberOfLinesProperty, Value = false });
            subHeadingLabelStyle.Setters.Add(new Setter { Property = Label.LineBreakModeProperty, Value = LineBreakMode.WordWrap });

            Resources = new ResourceDictionary();
            Resources.Add("SubHeadingLabelStyle", subHeadingLabelStyle);

            NavigationPage.SetBackButtonTitle(this, "");
            NavigationPage.SetHasBackButton(this, false);

            var titleView = new CustomTitleView();
            titleView.SetBinding(CustomTitleView.ViewModelProperty, ".");

            var refreshIcon = new FontImageSource
            {
                Glyph = "\uF2F1",
                FontFamily = Device.RuntimePlatform == Device.iOS
                    ? "FontAwesome5Pro-Regular"
                    : Device.RuntimePlatform == Device.Android ? "Fonts/FontAwesome-Regular.otf#" : null,
                Size = 16
            };
            refreshIcon.SetDynamicResource(FontImageSource.ColorProperty, "NavbarTextColor");

            var refreshItem = new ToolbarItem { IconImageSource = refreshIcon };
            refreshItem.SetBinding(MenuItem.CommandProperty, new Binding("BindingContext.RefreshCommand", source: this));
            ((Collection<ToolbarItem>)titleView.GetValue(CustomTitleView.ToolbarItemsProperty)).Add(refreshItem);

            var titleLayout = new StackLayout
            {
                Padding = new Thickness(0, 5),
                Spacing = 0
            };
            titleLayout.SetDynamicResource(VisualElement.BackgroundColorProperty, "NavbarColor");

            var titleLabel = new Label
            {
                FontSize = 16,
                VerticalOptions = LayoutOptions.End,
                HorizontalTextAlignment = TextAlignment.Center
            };
            titleLabel.SetDynamicResource(Label.TextColorProperty, "NavbarTextColor");
            titleLabel.SetDynamicResource(Label.FontFamilyProperty, "NavbarFontFamily");
            titleLabel.SetBinding(Label.TextProperty,
                new CustomLocalisationExtension { Text = "HostChatPage_Title" }.ProvideValue(null));
            titleLayout.Children.Add(titleLabel);

            var sessionsLabel = new Label
            {
                FontSize = 12,
                HorizontalTextAlignment = TextAlignment.Center
            };
            sessionsLabel.SetDynamicResource(Label.TextColorProperty, "NavbarTextColor");
            sessionsLabel.SetDynamicResource(Label.FontFamilyProperty, "SubHeadingFontFamily");
            sessionsLabel.SetBinding(Label.TextProperty, "ChatSessions");
            titleLayout.Children.Add(sessionsLabel);

            titleView.SetValue(CustomTitleView.TitleViewProperty, titleLayout);
            NavigationPage.SetTitleView(this, titleView);

            Page = this;
            Title = titleView;

            var rootGrid = new Grid();
            rootGrid.SetDynamicResource(VisualElement.BackgroundColorProperty, "DashboardBackgroundColor");

            var backgroundImage = new Image { Aspect = Aspect.AspectFill };
            backgroundImage.SetBinding(Image.SourceProperty, "BackgroundImage");
            rootGrid.Children.Add(backgroundImage);

            var contentGrid = new Grid();
            contentGrid.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("IsBusy", converter: (IValueConverter)Application.Current.Resources["InverseBoolConverter"]));

            var chatsView = new CollectionView();
            chatsView.SetBinding(ItemsView.ItemsSourceProperty, "Chats");
            chatsView.SetBinding(SelectableItemsView.SelectedItemProperty, "SelectedChat");
            chatsView.Margin = new Thickness(10);
            chatsView.SelectionMode = SelectionMode.Single;
            chatsView.SetBinding(SelectableItemsView.SelectionChangedCommandProperty, "ItemSelectedCommand", BindingMode.TwoWay);
            chatsView.ItemsLayout = new LinearItemsLayout(ItemsLayoutOrientation.Vertical) { ItemSpacing = 10 };
            chatsView.ItemTemplate = new DataTemplate(LoadDataTemplate);
            contentGrid.Children.Add(chatsView);
            rootGrid.Children.Add(contentGrid);

            var loadingView = new LoadingView();
            loadingView.SetBinding(BindingContextProperty, ".");
            rootGrid.Children.Add(loadingView);

            Content = rootGrid;
        }
    }
}
