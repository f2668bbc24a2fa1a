/*
 * Declares two fields of HostChatPage and builds a chat row in code. The row is a three-column
 * grid: a fixed 40-unit avatar column, a star column with the name above the last message, and an
 * auto-sized column for the time. Every value is bound by path to the row's ChatSessionViewModel.
 */
using SOLVORO.Mobile.Core.Controls;
using Syncfusion.XForms.AvatarView;
using Xamarin.Forms;

namespace SOLVORO.Mobile.Core.Pages.HostChat
{
    /// <summary>
    /// The fields the code-built layout (HostChatPage.Layout.cs) sets, and the chat row template its list uses.
    /// </summary>
    public partial class HostChatPage
    {
        Page Page;

        /// <summary>
        /// The new modifier hides the page's string Title behind this title view field of the same
        /// name.
        /// </summary>
        new CustomTitleView Title;

        /// <summary>
        /// A chat row (ChatSessionViewModel): the user's photo and name, the last message and its time.
        /// </summary>
        private object LoadDataTemplate()
        {
            var grid = new Grid { Padding = new Thickness(10), ColumnSpacing = 10 };
            grid.SetDynamicResource(VisualElement.BackgroundColorProperty, "DashboardWidgetBackgroundColor");
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = 40 });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            var avatar = new SfAvatarView
            {
                WidthRequest = 40,
                HeightRequest = 40,
                CornerRadius = 20,
                ContentType = ContentType.Custom,
                BorderColor = Color.Transparent,
                VerticalOptions = LayoutOptions.Start
            };
            avatar.SetBinding(SfAvatarView.ImageSourceProperty, "ProfilePhoto");
            grid.Children.Add(avatar, 0, 0);

            var texts = new StackLayout { Spacing = 2 };
            // The name's style comes from the application's resources and the last message's style
            // from the page's own resources; either indexer throws if its key is absent.
            var nameLabel = new Label { Style = (Style)Application.Current.Resources["BoldLabelStyle"] };
            nameLabel.SetBinding(Label.TextProperty, "Name");
            texts.Children.Add(nameLabel);
            var lastMessageLabel = new Label { Style = (Style)Resources["SubHeadingLabelStyle"], MaxLines = 1, LineBreakMode = LineBreakMode.TailTruncation };
            lastMessageLabel.SetBinding(Label.TextProperty, "LastMessage");
            texts.Children.Add(lastMessageLabel);
            grid.Children.Add(texts, 1, 0);

            var timeLabel = new Label { FontSize = 12, VerticalOptions = LayoutOptions.Start };
            timeLabel.SetDynamicResource(Label.TextColorProperty, "DashboardWidgetIconColor");
            // Only the 24-hour time is shown: a LastMessageDate at 9:07 pm reads 21:07, and the
            // date is dropped.
            timeLabel.SetBinding(Label.TextProperty, new Binding("LastMessageDate", stringFormat: "{0:HH:mm}"));
            grid.Children.Add(timeLabel, 2, 0);

            return grid;
        }
    }
}
