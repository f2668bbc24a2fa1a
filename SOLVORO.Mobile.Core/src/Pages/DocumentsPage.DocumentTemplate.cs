/*
 * Builds, in code, the list cell that shows one document: an icon chosen from the item's MimeType,
 * its Filename and its UploadDate, laid out in a two-column grid. The grid sits inside a stack
 * with a themed background and an outer grid that adds spacing below. FindResource supplies the
 * converters and styles the cell needs. It searches parentValues first and then the application
 * resources.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using SOLVORO.Mobile.Core.Controls;

namespace SOLVORO.Mobile.Core.Pages {
    public partial class DocumentsPage : ContentPage {
        private sealed partial class DocumentTemplateLoader {
            /// <summary>
            /// Each call builds a new cell tree. If any of the four looked-up keys is missing,
            /// FindResource throws and no cell is returned.
            /// </summary>
            internal object LoadDataTemplate() {
                var documentIconLabel = new FontAwesomeLabel {
                    HorizontalTextAlignment = TextAlignment.Center,
                    VerticalTextAlignment = TextAlignment.Center,
                    Weight = FontAwesomeLabel.FontAwesomeWeight.Solid
                };
                // A dynamic resource keeps following later changes to this colour key. Values from
                // FindResource are read only once, when the cell is built.
                documentIconLabel.SetDynamicResource(Label.TextColorProperty, "DashboardWidgetIconColor");
                // The converter turns the bound MimeType into the label text that the FontAwesome
                // label draws.
                documentIconLabel.SetBinding(Label.TextProperty, new Binding("MimeType", converter: (IValueConverter)FindResource("FileTypeIconConverter")));
                documentIconLabel.FontSize = 40d;

                var documentIconWrapper = new StackLayout {
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalOptions = LayoutOptions.CenterAndExpand
                };
                // Spanning both rows centres the icon against the name and date together, in the
                // fixed 60-unit column 0.
                Grid.SetRowSpan(documentIconWrapper, 2);
                Grid.SetColumn(documentIconWrapper, 0);
                documentIconWrapper.Children.Add(documentIconLabel);

                var fileNameLabel = new Label();
                Grid.SetRow(fileNameLabel, 0);
                Grid.SetColumn(fileNameLabel, 1);
                // The string "u" is passed as-is to StringCaseConverter.
                fileNameLabel.SetBinding(Label.TextProperty, new Binding("Filename", converter: (IValueConverter)FindResource("StringCaseConverter"), converterParameter: "u"));
                fileNameLabel.Style = (Style)FindResource("ContentNameLabelStyle");
                fileNameLabel.HorizontalTextAlignment = TextAlignment.Start;
                fileNameLabel.VerticalTextAlignment = TextAlignment.Center;

                var uploadDateLabel = new Label();
                Grid.SetRow(uploadDateLabel, 1);
                Grid.SetColumn(uploadDateLabel, 1);
                uploadDateLabel.SetBinding(Label.TextProperty, new Binding("UploadDate"));
                uploadDateLabel.Style = (Style)FindResource("ContentDescriptionLabelStyle");
                uploadDateLabel.HorizontalTextAlignment = TextAlignment.Start;
                uploadDateLabel.VerticalTextAlignment = TextAlignment.Start;

                // Column 0 is fixed at 60 and column 1 takes the remaining width. The two star
                // rows split the height equally between the name and the date.
                var documentInfoGrid = new Grid {
                    Margin = new Thickness(10d),
                    ColumnDefinitions = {
                        new ColumnDefinition { Width = new GridLength(60d) },
                        new ColumnDefinition { Width = GridLength.Star }
                    },
                    RowDefinitions = {
                        new RowDefinition { Height = GridLength.Star },
                        new RowDefinition { Height = GridLength.Star }
                    }
                };
                documentInfoGrid.Children.Add(documentIconWrapper);
                documentInfoGrid.Children.Add(fileNameLabel);
                documentInfoGrid.Children.Add(uploadDateLabel);

                var fileWrapper = new StackLayout {
                    Orientation = StackOrientation.Vertical,
                    Spacing = 10d
                };
                fileWrapper.SetDynamicResource(VisualElement.BackgroundColorProperty, "DashboardWidgetBackgroundColor");
                fileWrapper.Children.Add(documentInfoGrid);

                // The bottom margin of 10 leaves a gap between consecutive cells.
                var fileOuterWrapper = new Grid {
                    Margin = new Thickness(0d, 0d, 0d, 10d)
                };
                fileOuterWrapper.Children.Add(fileWrapper);

                var fileCell = new ViewCell {
                    View = fileOuterWrapper
                };
                return fileCell;
            }

            private object FindResource(string key) {
                // When parentValues is null, the lookup goes straight to the application
                // resources.
                if (parentValues != null) {
                    foreach (var parent in parentValues) {
                        // Entries are checked in order and the first match wins. Entries that are
                        // not a VisualElement, or that have no Resources, are skipped.
                        if (parent is VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out var value))
                            return value;
                    }
                }
                if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue(key, out var applicationValue))
                    return applicationValue;
                throw new KeyNotFoundException("StaticResource not found for key " + key);
            }
        }
    }
}
