using SOLVORO.Mobile.Core.Constants;
using SOLVORO.Mobile.Core.Controls;
using SOLVORO.Mobile.Core.Extensions;
using SOLVORO.Mobile.Core.ViewModels.Base;
using SOLVORO.Mobile.Core.ViewModels.TicketWallet;
using Syncfusion.SfPdfViewer.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Shapes;
using Xamarin.Forms.Xaml;

namespace SOLVORO.Mobile.Core.Pages.TicketWallet
{
#if false // Repeats the attribute in TicketWalletPage.xaml.cs; out of the build.
    [XamlCompilation(XamlCompilationOptions.Compile)]
#endif
    [XamlFilePath("Pages/TicketWallet/TicketWalletPage.xaml")]
    public partial class TicketWalletPage : ContentPage
    {
#if false // Repeats the constructor in TicketWalletPage.xaml.cs, which is kept, and hides the navigation bar that the layout's title view (TicketWalletPage.Layout.cs) needs; out of the build.
        /// <summary>
        /// Page for the ticket wallet. Each ticket card is built in code by
        /// CreateTicketItemTemplate rather than in XAML.
        /// </summary>
        public TicketWalletPage()
        {
            // Hides the navigation bar. It is set on the page itself, so it applies whenever the
            // page sits inside a NavigationPage.
            NavigationPage.SetHasNavigationBar(this, false);

            InitializeComponent();
        }

#endif
        /// <summary>
        /// Returns a template whose factory runs once per item. Every card therefore gets its own
        /// views and brushes, and its string bindings resolve against that item's BindingContext.
        /// </summary>
        private DataTemplate CreateTicketItemTemplate()
        {
            return new DataTemplate(() =>
            {
                var itemGrid = new Grid
                {
                    RowDefinitions = (RowDefinitionCollection)new RowDefinitionCollectionTypeConverter().ConvertFromInvariantString("Auto,Auto,Auto,*"),
                    ColumnDefinitions = (ColumnDefinitionCollection)new ColumnDefinitionCollectionTypeConverter().ConvertFromInvariantString("Auto,*,Auto"),
                    Padding = new Thickness(40, 10, 40, 7),
                    Style = (Style)FindResource("CollectionViewItemStyle")
                };

                // The negative side margins (-33) offset the item grid's 40 padding, so the card
                // sits 7 units from each edge.
                var card = new Frame
                {
                    CornerRadius = 45f,
                    HasShadow = false,
                    Margin = new Thickness(-33, 10, -33, 0)
                };
                // The card is placed in the last (star-sized) row and spans all three columns.
                // Rows 0 to 2 of the item grid stay empty but keep their Auto sizing.
                Grid.SetRow(card, 3);
                Grid.SetColumn(card, 0);
                Grid.SetColumnSpan(card, 3);
                card.SetDynamicResource(Frame.BorderColorProperty, "DashboardWidgetIconColor");
                card.SetDynamicResource(VisualElement.BackgroundColorProperty, "DashboardWidgetBackgroundColor");

                var cardGrid = new Grid
                {
                    ColumnDefinitions = (ColumnDefinitionCollection)new ColumnDefinitionCollectionTypeConverter().ConvertFromInvariantString("*,*"),
                    RowDefinitions = (RowDefinitionCollection)new RowDefinitionCollectionTypeConverter().ConvertFromInvariantString("Auto,Auto,Auto,Auto,Auto,Auto,Auto,Auto,Auto,Auto,Auto,Auto,Auto,Auto,Auto"),
                    Padding = new Thickness(20, 0, 20, 5)
                };

                var ticketNameLabel = new Label
                {
                    Style = (Style)FindResource("HeaderLabelStyle")
                };
                Grid.SetRow(ticketNameLabel, 0);
                Grid.SetColumn(ticketNameLabel, 0);
                ticketNameLabel.SetBinding(Label.TextProperty, Localised("TicketWalletPage_TicketName"));
                ticketNameLabel.SetDynamicResource(Label.TextColorProperty, "DashboardWidgetTextColor");
                cardGrid.Children.Add(ticketNameLabel);

                var fileNameLabel = new Label
                {
                    Style = (Style)FindResource("HeaderLabelStyle")
                };
                Grid.SetRow(fileNameLabel, 1);
                Grid.SetColumn(fileNameLabel, 0);
                Grid.SetColumnSpan(fileNameLabel, 2);
                fileNameLabel.SetBinding(Label.TextProperty, "FileName");
                fileNameLabel.SetDynamicResource(Label.TextColorProperty, "DashboardWidgetTextColor");
                cardGrid.Children.Add(fileNameLabel);

                // Each line gets its own brush so that its dynamic colour resource tracks theme
                // changes for that card alone.
                var topLineBrush = new SolidColorBrush();
                topLineBrush.SetDynamicResource(SolidColorBrush.ColorProperty, "DashboardWidgetIconColor");
                var topLine = new Line
                {
                    Style = (Style)FindResource("DivisionLine"),
                    Margin = new Thickness(0, 0, 0, 10),
                    Stroke = topLineBrush
                };
                Grid.SetRow(topLine, 2);
                Grid.SetColumn(topLine, 0);
                Grid.SetColumnSpan(topLine, 2);
                cardGrid.Children.Add(topLine);

                var thumbnailImage = new Image
                {
                    VerticalOptions = LayoutOptions.Fill,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    Aspect = Aspect.AspectFit,
                    WidthRequest = 300,
                    HeightRequest = 400
                };
                thumbnailImage.SetBinding(Image.SourceProperty, "Thumbnail");
                // The thumbnail and barcode use rows 10 and 11, so they come after the header
                // rows. The Auto rows in between collapse to zero height.
                Grid.SetRow(thumbnailImage, 10);
                Grid.SetColumnSpan(thumbnailImage, 2);
                cardGrid.Children.Add(thumbnailImage);

                var barcodeImage = new Image
                {
                    VerticalOptions = LayoutOptions.Fill,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    Aspect = Aspect.AspectFit,
                    WidthRequest = 300,
                    HeightRequest = 300
                };
                barcodeImage.SetBinding(Image.SourceProperty, "Barcode");
                Grid.SetRow(barcodeImage, 11);
                Grid.SetColumnSpan(barcodeImage, 2);
                // The barcode's visibility follows the item's IsShowBarcode rather than whether a
                // Barcode image is set.
                barcodeImage.SetBinding(VisualElement.IsVisibleProperty, "IsShowBarcode");
                cardGrid.Children.Add(barcodeImage);

                var bottomLineBrush = new SolidColorBrush();
                bottomLineBrush.SetDynamicResource(SolidColorBrush.ColorProperty, "DashboardWidgetIconColor");
                var bottomLine = new Line
                {
                    Style = (Style)FindResource("DivisionLine"),
                    Margin = new Thickness(0, -30, 0, 0),
                    Stroke = bottomLineBrush
                };
                Grid.SetRow(bottomLine, 13);
                Grid.SetColumn(bottomLine, 0);
                Grid.SetColumnSpan(bottomLine, 2);
                cardGrid.Children.Add(bottomLine);

                var buttonsLayout = new StackLayout
                {
                    Margin = new Thickness(0, 10, 0, 0)
                };
                Grid.SetRow(buttonsLayout, 14);
                Grid.SetColumn(buttonsLayout, 0);
                Grid.SetColumnSpan(buttonsLayout, 2);

                var addPassButton = new PasskitAddPassButton
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    IsEnabled = true,
                    InputTransparent = false
                };
                addPassButton.SetBinding(PasskitAddPassButton.PassFileProperty, "PassLocalPath");
                // The pass button is shown only when StringToBoolConverter turns PassLocalPath
                // into true. The save button follows the same rule with LocalFilePath.
                addPassButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("PassLocalPath", converter: (IValueConverter)FindResource("StringToBoolConverter")));
                buttonsLayout.Children.Add(addPassButton);

                var saveButton = new Button
                {
                    Style = (Style)FindResource("SaveStyle")
                };
                saveButton.SetBinding(Button.TextProperty, Localised("TicketWalletPage_SaveTicket"));
                saveButton.SetBinding(Button.CommandProperty, "SaveTicketCommand");
                saveButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("LocalFilePath", converter: (IValueConverter)FindResource("StringToBoolConverter")));
                buttonsLayout.Children.Add(saveButton);

                cardGrid.Children.Add(buttonsLayout);

                var viewTicketLabel = new Label
                {
                    Margin = new Thickness(0, 15, 0, 0),
                    Style = (Style)FindResource("SubHeadingLabelStyle")
                };
                Grid.SetRow(viewTicketLabel, 15);
                Grid.SetColumnSpan(viewTicketLabel, 2);
                viewTicketLabel.SetBinding(Label.TextProperty, Localised("TicketWalletPage_ViewETicket"));
                viewTicketLabel.SetDynamicResource(Label.TextColorProperty, "DashboardWidgetHeadingColor");
                cardGrid.Children.Add(viewTicketLabel);

                card.Content = cardGrid;
                itemGrid.Children.Add(card);

                return itemGrid;
            });
        }

#if false // Repeats Localised in TicketWalletPage.Layout.cs; out of the build.
        /// <summary>
        /// Builds the binding through the localisation extension with a null service provider. This
        /// works only as long as that extension does not use the provider.
        /// </summary>
        private static BindingBase Localised(string key)
        {
            return new CustomLocalisationExtension { Text = key }.ProvideValue(null);
        }

#endif
        /// <summary>
        /// Looks in the page's own resources first, then falls back to the application's. If a key
        /// is in neither, the application dictionary's indexer throws. A resource of the wrong type
        /// makes the caller's cast throw.
        /// </summary>
        private object FindResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }

            return Application.Current.Resources[key];
        }
    }
}
