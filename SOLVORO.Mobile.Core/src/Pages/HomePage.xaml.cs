/*
 * Builds in code the header view for a tab menu entry: a padded grid holding a Font Awesome icon
 * label and a circular avatar, both bound to properties of the item's view model. Converters are
 * fetched by key through FindResource, which searches parentValues before the application
 * resources, so the template gets its converters at load time.
 */
using System.Collections.Generic;
using SOLVORO.Mobile.Core.Controls;
using SOLVORO.Mobile.Core.ViewModels;
using Syncfusion.XForms.AvatarView;
using Syncfusion.XForms.Border;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SOLVORO.Mobile.Core.Pages
{
    [XamlFilePath("Pages/HomePage.xaml")]
    public partial class HomePage: ContentPage
    {
        private sealed partial class TabHeaderTemplateLoader
        {
            internal object LoadDataTemplate()
            {
                // Neither child is given a row or column, so the icon and the avatar overlap in
                // the grid's single cell, and their ProfilePhoto visibility bindings decide which
                // one is seen.
                var grid = new Grid
                {
                    Padding = new Thickness(10d)
                };

                var iconLabel = new FontAwesomeLabel
                {
                    Padding = new Thickness(5d)
                };
                // FindResource throws when a key is missing, so a missing converter makes the
                // whole template load fail.
                iconLabel.SetBinding(Label.TextProperty, new Binding(nameof(TabViewMenuItemViewModel.Icon), converter: (IValueConverter)FindResource("MenuIconConverter")));
                iconLabel.SetValue(FontAwesomeLabel.WeightProperty, FontAwesomeLabel.FontAwesomeWeight.Light);
                iconLabel.VerticalOptions = LayoutOptions.Center;
                iconLabel.HorizontalOptions = LayoutOptions.Center;
                iconLabel.FontSize = 30d;
                // A dynamic resource, unlike a set value, updates the colour when the
                // NavbarTextColor entry is later replaced.
                iconLabel.SetDynamicResource(Label.TextColorProperty, "NavbarTextColor");
                iconLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding(nameof(TabViewMenuItemViewModel.ProfilePhoto), converter: (IValueConverter)FindResource("InverseNullToBoolConverter")));
                grid.Children.Add(iconLabel);

                var avatarView = new SfAvatarView();
                avatarView.SetBinding(VisualElement.IsVisibleProperty, new Binding(nameof(TabViewMenuItemViewModel.ProfilePhoto), converter: (IValueConverter)FindResource("NullToBoolConverter")));
                avatarView.SetValue(SfAvatarView.ContentTypeProperty, ContentType.Custom);
                avatarView.SetValue(SfAvatarView.AvatarShapeProperty, AvatarShape.Circle);
                avatarView.SetValue(SfAvatarView.AvatarSizeProperty, AvatarSize.Medium);
                avatarView.HorizontalOptions = LayoutOptions.Center;
                avatarView.VerticalOptions = LayoutOptions.Center;
                avatarView.SetBinding(SfAvatarView.ImageSourceProperty, new Binding(nameof(TabViewMenuItemViewModel.ProfilePhoto)));
                // Border colour and width use SfBorder's properties, set directly on the avatar
                // view.
                avatarView.SetDynamicResource(SfBorder.BorderColorProperty, "NavbarTextColor");
                avatarView.SetValue(SfBorder.BorderWidthProperty, 2d);
                grid.Children.Add(avatarView);

                return grid;
            }

            /// <summary>
            /// Each VisualElement in parentValues is checked in order, and the first one holding
            /// the key wins. Application.Current.Resources is the fallback, and a null parentValues
            /// or a null dictionary is skipped.
            /// </summary>
            private object FindResource(string key)
            {
                if (parentValues != null)
                {
                    foreach (var parent in parentValues)
                    {
                        if (parent is VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out var value))
                            return value;
                    }
                }

                if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out var appValue))
                    return appValue;

                // Reached when no dictionary holds the key, including when Application.Current is
                // null.
                throw new KeyNotFoundException($"StaticResource not found for key {key}");
            }
        }
    }
}
