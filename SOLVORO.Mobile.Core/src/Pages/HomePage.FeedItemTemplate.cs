/*
 * Builds in code the view for one feed item: a single-cell grid, 360 units wide, whose layers
 * stack in the order they are added. An image, a text-only panel, a gradient shade and a caption
 * panel all share row 0. The bound ImageUrl sets the image source and, through two converter
 * resources, the visibility of the two text panels, which each show the bound Content.
 * FindResource supplies every converter, style and color, searching parentValues first and then
 * the application's resources.
 */
using System.Runtime.CompilerServices;
using SOLVORO.Mobile.Core.Animations;
using SOLVORO.Mobile.Core.Converters;
using SOLVORO.Mobile.Core.Controls;
using SOLVORO.Mobile.Core.DataTemplates;
using SOLVORO.Mobile.Core.Effects;
using SOLVORO.Mobile.Core.Helpers;
using SOLVORO.Mobile.Core.ViewModels;
using SOLVORO.Mobile.Data.Entity;
using Lottie.Forms;
using Syncfusion.DataSource.Extensions;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SOLVORO.Mobile.Core.Pages
{
    public partial class HomePage : ContentPage
    {
        private sealed partial class FeedItemTemplateLoader
        {
            internal object LoadDataTemplate()
            {
                // One star row and one star column make a single cell, so every child overlaps and
                // later children draw above earlier ones.
                Grid root = new Grid { WidthRequest = 360d };
                root.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
                root.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

                Image image = new Image();
                Grid.SetRow(image, 0);
                image.SetBinding(Image.SourceProperty,
                    new Binding("ImageUrl", converter: (IValueConverter)FindResource("EmptyImageConverter")));
                image.Aspect = Aspect.AspectFill;
                root.Children.Add(image);

                // Thickness order is left, top, right, bottom, so the text starts 35 units down
                // and 15 in from the other edges.
                Grid textOnlyPanel = new Grid { Padding = new Thickness(15d, 35d, 15d, 15d) };
                Grid.SetRow(textOnlyPanel, 0);
                textOnlyPanel.SetBinding(VisualElement.IsVisibleProperty,
                    new Binding("ImageUrl", converter: (IValueConverter)FindResource("InverseStringToBoolConverter")));
                textOnlyPanel.VerticalOptions = LayoutOptions.FillAndExpand;
                textOnlyPanel.HorizontalOptions = LayoutOptions.FillAndExpand;

                StackLayout textOnlyStack = new StackLayout();
                Label textOnlyLabel = new Label();
                textOnlyLabel.SetBinding(Label.TextProperty, new Binding("Content"));
                textOnlyLabel.Style = (Style)FindResource("TravelArrangementDetailLabelStyle");
                // Five lines at size 20, then tail truncation, caps this view; the caption below
                // allows ten lines at the style's own size.
                textOnlyLabel.MaxLines = 5;
                textOnlyLabel.FontSize = 20d;
                textOnlyLabel.VerticalOptions = LayoutOptions.FillAndExpand;
                textOnlyLabel.LineBreakMode = LineBreakMode.TailTruncation;
                textOnlyStack.Children.Add(textOnlyLabel);
                textOnlyPanel.Children.Add(textOnlyStack);
                root.Children.Add(textOnlyPanel);

                Grid shade = new Grid();
                Grid.SetRow(shade, 0);
                // Start (0,0) to end (0,1) runs the gradient top to bottom in coordinates relative
                // to the shade's bounds.
                LinearGradientBrush shadeBrush = new LinearGradientBrush
                {
                    StartPoint = new Point(0, 0),
                    EndPoint = new Point(0, 1)
                };
                // The top tenth stays fully transparent, then the color blends to
                // TransparentBlackColor at the bottom edge.
                shadeBrush.GradientStops.Add(new GradientStop { Color = Color.Transparent, Offset = 0.1f });
                GradientStop darkStop = new GradientStop();
                // This key must resolve, because casting a null result to the Color value type
                // throws.
                darkStop.Color = (Color)FindResource("TransparentBlackColor");
                darkStop.Offset = 1f;
                shadeBrush.GradientStops.Add(darkStop);
                shade.Background = shadeBrush;
                // Added after the image and the text-only panel, so the shade lies over both of
                // them.
                root.Children.Add(shade);

                Grid captionPanel = new Grid { Padding = new Thickness(15d) };
                Grid.SetRow(captionPanel, 0);
                captionPanel.SetBinding(VisualElement.IsVisibleProperty,
                    new Binding("ImageUrl", converter: (IValueConverter)FindResource("StringToBoolConverter")));
                // EndAndExpand pins the caption to the bottom of the cell, over the darkest part
                // of the shade.
                captionPanel.VerticalOptions = LayoutOptions.EndAndExpand;
                captionPanel.HorizontalOptions = LayoutOptions.FillAndExpand;

                StackLayout captionStack = new StackLayout();
                Label captionLabel = new Label();
                captionLabel.SetBinding(Label.TextProperty, new Binding("Content"));
                captionLabel.TextColor = Color.White;
                captionLabel.Style = (Style)FindResource("TravelArrangementDetailLabelStyle");
                captionLabel.MaxLines = 10;
                captionLabel.LineBreakMode = LineBreakMode.TailTruncation;
                captionStack.Children.Add(captionLabel);
                captionPanel.Children.Add(captionStack);
                root.Children.Add(captionPanel);

                return root;
            }

            /// <summary>
            /// Returns the first value stored under key, or null if no source holds it.
            /// </summary>
            private object FindResource(string key)
            {
                if (parentValues != null)
                {
                    foreach (object parent in parentValues)
                    {
                        // Entries that are not VisualElements or have no Resources are skipped.
                        // The first match in parentValues order wins, so an earlier element's key
                        // shadows later elements and the application.
                        if (parent is VisualElement element
                            && element.Resources != null
                            && element.Resources.TryGetValue(key, out object value))
                        {
                            return value;
                        }
                    }
                }

                if (Application.Current?.Resources != null
                    && Application.Current.Resources.TryGetValue(key, out object appValue))
                {
                    return appValue;
                }

                // A null result leaves a binding with no converter or a label with no style.
                return null;
            }
        }
    }
}
