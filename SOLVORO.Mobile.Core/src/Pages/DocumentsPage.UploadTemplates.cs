/*
 * Builds the two document-state tiles for DocumentsPage in code: one that invites an upload and
 * one that marks a document as uploaded. Both loaders go through CreateTile, which makes a fresh
 * card of icon and localised text on every call, so list items share no views. Only the upload
 * tile gets a gesture recognizer, which both runs the bound command and calls the page's tap
 * handler.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SOLVORO.Mobile.Core.Controls;
using SOLVORO.Mobile.Core.Extensions;

namespace SOLVORO.Mobile.Core.Pages {
    public partial class DocumentsPage : ContentPage {
        new CustomTitleView Title;

        private sealed partial class DocumentTemplateLoader {
            internal object[] parentValues;
            internal object root;
        }

        /// <summary>
        /// The upload tile: a tap flashes it (OnUploadDocumentTapped) and runs the view model's
        /// UploadDocumentCommand.
        /// </summary>
        private sealed class NotUploadedTemplateLoader {
            internal object[] parentValues;
            /// <summary>
            /// Must be the owning DocumentsPage before LoadDataTemplate runs, because it is cast to
            /// that type to attach the tap handler.
            /// </summary>
            internal object root;

            internal object LoadDataTemplate() {
                var tap = new TapGestureRecognizer();
                tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("UploadDocumentCommand"));
                tap.Tapped += ((DocumentsPage)root).OnUploadDocumentTapped;
                return CreateTile("\uf093", "DocumentsPage_Upload", tap);
            }
        }

        /// <summary>
        /// The tile shown for a document that is uploaded.
        /// </summary>
        private sealed class UploadedTemplateLoader {
            internal object[] parentValues;
            internal object root;

            internal object LoadDataTemplate() {
                return CreateTile("\uf00c", "DocumentsPage_Uploaded", null);
            }
        }

        /// <summary>
        /// An icon and a localised text on a themed card.
        /// </summary>
        static StackLayout CreateTile(string icon, string textKey, TapGestureRecognizer tap) {
            var iconLabel = new FontAwesomeLabel (icon) { FontSize = 24d, VerticalTextAlignment = TextAlignment.Center };
            // The colours come from dynamic resources, so the tile follows theme changes made
            // after it is built.
            iconLabel.SetDynamicResource (Label.TextColorProperty, "DashboardWidgetIconColor");

            var textLabel = new Label { VerticalTextAlignment = TextAlignment.Center };
            textLabel.SetBinding (Label.TextProperty, new CustomLocalisationExtension { Text = textKey }.ProvideValue (null));
            textLabel.SetDynamicResource (Label.TextColorProperty, "DashboardWidgetTextColor");

            var tile = new StackLayout {
                Orientation = StackOrientation.Horizontal,
                Padding = new Thickness (10d),
                Spacing = 10d,
                Children = { iconLabel, textLabel }
            };
            tile.SetDynamicResource (VisualElement.BackgroundColorProperty, "DashboardWidgetBackgroundColor");
            // The uploaded tile passes null, so it takes no taps.
            if (tap != null)
                tile.GestureRecognizers.Add (tap);
            return tile;
        }
    }
}
