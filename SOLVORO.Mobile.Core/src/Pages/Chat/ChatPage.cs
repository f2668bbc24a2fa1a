/*
 * Builds the chat screen in code. Messages fill the first grid row and the input bar sits in the
 * second, while the loading overlay spans both rows on top. Button and placeholder texts come from
 * LocalisationHelper.
 */
using SOLVORO.Mobile.Core.Controls;
using SOLVORO.Mobile.Core.DataTemplates;
using SOLVORO.Mobile.Core.Helpers;
using Xamarin.Forms;

namespace SOLVORO.Mobile.Core.Pages.Chat
{
    /// <summary>
    /// The host's conversation with one guest, bound to ChatViewModel: the messages in the chat
    /// message templates, and a bar to write and send a message or attach a file.
    /// </summary>
    public class ChatPage : ContentPage
    {
        public ChatPage()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SetBinding(TitleProperty, "Title");
            this.SetDynamicResource(BackgroundColorProperty, "DashboardBackgroundColor");

            var rootGrid = new Grid { RowSpacing = 0 };
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var messagesView = new ListView
            {
                HasUnevenRows = true,
                SeparatorVisibility = SeparatorVisibility.None,
                SelectionMode = ListViewSelectionMode.None,
                ItemTemplate = new ChatMessageTemplateSelector()
            };
            messagesView.SetBinding(ItemsView<Cell>.ItemsSourceProperty, "Messages");
            rootGrid.Children.Add(messagesView, 0, 0);

            var inputBar = new Grid { Padding = new Thickness(8), ColumnSpacing = 8 };
            inputBar.SetDynamicResource(VisualElement.BackgroundColorProperty, "DashboardWidgetBackgroundColor");
            inputBar.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            inputBar.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            inputBar.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            var attachButton = new Button { Text = Localised("ChatPage_Attach") };
            attachButton.SetBinding(Button.CommandProperty, "AttachCommand");
            inputBar.Children.Add(attachButton, 0, 0);

            var messageEntry = new Entry { Placeholder = Localised("ChatPage_Placeholder") };
            messageEntry.SetBinding(Entry.TextProperty, "MessageText", BindingMode.TwoWay);
            inputBar.Children.Add(messageEntry, 1, 0);

            var sendButton = new Button { Text = Localised("ChatPage_Send") };
            sendButton.SetBinding(Button.CommandProperty, "SendCommand");
            inputBar.Children.Add(sendButton, 2, 0);
            rootGrid.Children.Add(inputBar, 0, 1);

            var loadingView = new LoadingView();
            loadingView.SetBinding(BindingContextProperty, ".");
            rootGrid.Children.Add(loadingView, 0, 0);
            Grid.SetRowSpan(loadingView, 2);

            Content = rootGrid;
        }

        private static string Localised(string key)
        {
            return LocalisationHelper.TryGetLocalisedTextForKey(key);
        }
    }
}
