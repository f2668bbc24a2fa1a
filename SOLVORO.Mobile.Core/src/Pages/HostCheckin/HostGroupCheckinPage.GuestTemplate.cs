/*
 * Builds in code the visual tree for one party-guest row: a two-column grid with a read-only check
 * box spanning both rows, and name and email labels stacked on the right. Tapping anywhere on the
 * row runs PartyGuestTappedCommand, taken from the nearest ancestor whose binding context is a
 * HostGroupCheckinViewModel, and passes the guest item bound to the row. Label styles are resolved
 * by FindStaticResource, which searches the given elements, then parentValues, then application
 * resources.
 */
namespace SOLVORO.Mobile.Core.Pages.HostCheckin {
    using System.Collections.Generic;
    using SOLVORO.Mobile.Core.Converters;
    using SOLVORO.Mobile.Core.ViewModels;
    using Xamarin.Forms;

    public partial class HostGroupCheckinPage : ContentPage {
        private sealed partial class PartyGuestTemplateLoader {
            /// <summary>
            /// Each call returns a fresh Grid, so every row gets its own controls and bindings.
            /// </summary>
            internal object LoadDataTemplate() {
                Grid root = new Grid();
                root.Padding = new Thickness(10.0);

                TapGestureRecognizer tapGesture = new TapGestureRecognizer();
                tapGesture.NumberOfTapsRequired = 1;
                // The command is looked up on the page's view model rather than on the row item,
                // while the "." parameter passes the row's own binding context.
                tapGesture.SetBinding(TapGestureRecognizer.CommandProperty,
                    new Binding("PartyGuestTappedCommand",
                        source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(HostGroupCheckinViewModel))));
                tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                root.GestureRecognizers.Add(tapGesture);

                // The fixed 50-unit column holds the check box, and the star column gives the
                // labels all remaining width.
                root.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(50) });
                root.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                root.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                root.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

                CheckBox selectedCheckBox = new CheckBox();
                Grid.SetRowSpan(selectedCheckBox, 2);
                selectedCheckBox.VerticalOptions = LayoutOptions.Center;
                selectedCheckBox.HorizontalOptions = LayoutOptions.Center;
                // With the box disabled, the user cannot toggle it directly, so the only input on
                // the row is the tap gesture.
                selectedCheckBox.IsEnabled = false;
                selectedCheckBox.SetBinding(CheckBox.IsCheckedProperty, new Binding("IsSelected", BindingMode.TwoWay));
                selectedCheckBox.SetDynamicResource(CheckBox.ColorProperty, "DashboardWidgetIconColor");
                root.Children.Add(selectedCheckBox);

                Label nameLabel = new Label();
                Grid.SetRow(nameLabel, 0);
                Grid.SetColumn(nameLabel, 1);
                nameLabel.LineBreakMode = LineBreakMode.WordWrap;
                nameLabel.MaxLines = 2;
                nameLabel.VerticalTextAlignment = TextAlignment.Center;
                // If no searched source has this key, the lookup throws KeyNotFoundException and
                // the row is not built.
                nameLabel.Style = (Style)FindStaticResource("BoldLabelStyle", nameLabel, root);
                nameLabel.SetDynamicResource(Label.TextColorProperty, "DashboardWidgetTextColor");
                nameLabel.SetBinding(Label.TextProperty, new Binding("Name"));
                root.Children.Add(nameLabel);

                Label emailLabel = new Label();
                Grid.SetRow(emailLabel, 1);
                Grid.SetColumn(emailLabel, 1);
                // Visibility comes from Email through NullToBoolConverter, and because the second
                // row is Auto, it collapses when the label is hidden.
                emailLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("Email", converter: new NullToBoolConverter()));
                emailLabel.LineBreakMode = LineBreakMode.WordWrap;
                emailLabel.MaxLines = 2;
                emailLabel.VerticalTextAlignment = TextAlignment.Start;
                emailLabel.Style = (Style)FindStaticResource("RegularLabelStyle", emailLabel, root);
                emailLabel.SetDynamicResource(Label.TextColorProperty, "DashboardWidgetTextColor");
                emailLabel.SetBinding(Label.TextProperty, new Binding("Email"));
                root.Children.Add(emailLabel);

                return root;
            }

            private object FindStaticResource(string key, params object[] targets) {
                // The explicit targets go first, so a key on the element itself wins over
                // parentValues; the first match is returned.
                List<object> parents = new List<object>(targets);
                if (parentValues != null) {
                    parents.AddRange(parentValues);
                }

                foreach (object parent in parents) {
                    // Entries that are not VisualElements are skipped, as are elements without a
                    // resource dictionary.
                    if (parent is VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out object value)) {
                        return value;
                    }
                }

                if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out object appValue)) {
                    return appValue;
                }

                throw new KeyNotFoundException("StaticResource not found for key " + key);
            }
        }
    }
}
