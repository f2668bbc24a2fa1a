/*
 * Backs the sign-up completion page's photo picker and guest-group list rows. Tapping the image
 * opens an action sheet whose two choices run the view model's IconImageTappedCommand with either
 * the gallery or the camera as the source. GuestGroupTemplate builds each list row in code. A row
 * tap runs GuestGroupTappedCommand on the nearest ancestor CompleteSignUpViewModel and passes the
 * row's own item as the parameter.
 */
using System;
using System.Threading.Tasks;
using Acr.UserDialogs;
using SOLVORO.Mobile.Core.Configuration;
using SOLVORO.Mobile.Core.Constants.Navigation.App;
using SOLVORO.Mobile.Core.Converters;
using SOLVORO.Mobile.Core.Services.Interfaces.Platform;
using SOLVORO.Mobile.Core.ViewModels;
using SOLVORO.Mobile.Core.ViewModels.Authentication;
using SOLVORO.Mobile.Core.ViewModels.Tour;
using SOLVORO.Mobile.Data.Entity;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SOLVORO.Mobile.Core.Pages
{
    public partial class CompleteSignUpPage : ContentPage
    {
        async void OnImageTapped(object sender, EventArgs e)
        {
            await Task.Delay(500);
            // Each option casts BindingContext on every tap, so if the context is not a
            // CompleteSignUpViewModel the choice silently does nothing.
            UserDialogs.Instance.ActionSheet(new ActionSheetConfig()
            .SetTitle(AppResources.AuthSelect)
            .Add(AppResources.AuthChooseFromGallery, () => (BindingContext as CompleteSignUpViewModel)?.IconImageTappedCommand.Execute(CaptureScreenFrom.Gallery))
            .Add(AppResources.AuthTakePhoto, () => (BindingContext as CompleteSignUpViewModel)?.IconImageTappedCommand.Execute(CaptureScreenFrom.Camera)));
        }

        private sealed class GuestGroupTemplate
        {
            /// <summary>
            /// Returns a fresh Grid on every call, so no views are shared between rows.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var grid = new Grid { Padding = new Thickness(10d) };

                var tapGesture = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
                // The command comes from the ancestor view model rather than the row item, because
                // the row's binding context is the group itself.
                tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("GuestGroupTappedCommand",
                    source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(CompleteSignUpViewModel))));
                tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                grid.GestureRecognizers.Add(tapGesture);

                // The 50-unit column holds the checkbox and the star column takes the remaining
                // width for the two text rows.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(50) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

                // The checkbox is disabled, so it cannot be toggled directly and only displays
                // IsSelected. Taps fall through to the grid's gesture.
                var checkBox = new CheckBox { IsEnabled = false };
                Grid.SetRowSpan(checkBox, 2);
                checkBox.SetBinding(CheckBox.IsCheckedProperty, new Binding("IsSelected", BindingMode.TwoWay));
                checkBox.SetDynamicResource(CheckBox.ColorProperty, "DashboardWidgetIconColor");
                checkBox.Style = GetStyle("MultiSelectCheckbox");
                grid.Children.Add(checkBox);

                var nameLabel = new Label
                {
                    LineBreakMode = LineBreakMode.WordWrap,
                    MaxLines = 2,
                    VerticalTextAlignment = TextAlignment.Center
                };
                Grid.SetRow(nameLabel, 0);
                Grid.SetColumn(nameLabel, 1);
                // The name's row span is derived from Description by the converter. If that
                // binding fails, the fallback "1" keeps the name to its own row.
                nameLabel.SetBinding(Grid.RowSpanProperty, new Binding("Description", converter: new GuestGroupNameRowConverter()) { FallbackValue = "1" });
                nameLabel.Style = GetStyle("BoldLabelStyle");
                nameLabel.SetDynamicResource(Label.TextColorProperty, "DashboardWidgetTextColor");
                nameLabel.SetBinding(Label.TextProperty, new Binding("Name"));
                grid.Children.Add(nameLabel);

                var descriptionLabel = new Label
                {
                    LineBreakMode = LineBreakMode.WordWrap,
                    MaxLines = 2,
                    VerticalTextAlignment = TextAlignment.Start
                };
                Grid.SetRow(descriptionLabel, 1);
                Grid.SetColumn(descriptionLabel, 1);
                // Visibility is derived from Description through the converter, so the second row
                // can be hidden.
                descriptionLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("Description", converter: new NullToBoolConverter()));
                descriptionLabel.Style = GetStyle("RegularLabelStyle");
                descriptionLabel.SetDynamicResource(Label.TextColorProperty, "DashboardWidgetTextColor");
                descriptionLabel.SetBinding(Label.TextProperty, new Binding("Description"));
                grid.Children.Add(descriptionLabel);

                return grid;
            }

            /// <summary>
            /// Returns null when the key is missing or the resource is not a Style, which leaves
            /// the view's default style in place.
            /// </summary>
            static Style GetStyle(string key)
            {
                return Application.Current.Resources.TryGetValue(key, out var style) ? style as Style : null;
            }
        }
    }
}
