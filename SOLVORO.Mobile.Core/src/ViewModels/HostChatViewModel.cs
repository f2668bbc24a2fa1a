using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmHelpers.Commands;
using SOLVORO.Mobile.Core.DataServices.DTO;
using SOLVORO.Mobile.Core.DataServices.Interfaces;
using SOLVORO.Mobile.Core.Helpers;
using SOLVORO.Mobile.Core.ViewModels.Chat;
using Xamarin.Forms;

namespace SOLVORO.Mobile.Core.ViewModels
{
    /// <summary>
    /// HostChatPage's view model: the event's chats, one per guest user, newest first, each with the
    /// user's name and photo; refresh; selecting a chat opens the conversation.
    /// </summary>
    public class HostChatViewModel : ViewModelBase
    {
        private readonly IMessageService _messageService;
        private ObservableCollection<ChatSessionViewModel> _chats = new ObservableCollection<ChatSessionViewModel>();
        private ChatSessionViewModel _selectedChat;
        private string _chatSessions;

        public HostChatViewModel(IMessageService messageService)
        {
            _messageService = messageService;
            Title = LocalisationHelper.TryGetLocalisedTextForKey("HostChatPage_Title");
            RefreshCommand = new AsyncCommand(LoadChatsAsync);
            ItemSelectedCommand = new AsyncCommand(OpenSelectedChatAsync);
        }

        public ObservableCollection<ChatSessionViewModel> Chats
        {
            get => _chats;
            set => SetProperty(ref _chats, value);
        }

        public ChatSessionViewModel SelectedChat
        {
            get => _selectedChat;
            set => SetProperty(ref _selectedChat, value);
        }

        /// <summary>
        /// The title bar's subtitle: how many chats there are.
        /// </summary>
        public string ChatSessions
        {
            get => _chatSessions;
            set => SetProperty(ref _chatSessions, value);
        }

        public ICommand ItemSelectedCommand { get; }

        public override Task InitializeAsync(object navigationData)
        {
            return LoadChatsAsync();
        }

        /// <summary>
        /// Reads the event's chat messages from the back end and groups them by the guest user they are with.
        /// </summary>
        public async Task LoadChatsAsync()
        {
            IsBusy = true;
            try
            {
                var messages = await _messageService.GetChats();
                Chats = new ObservableCollection<ChatSessionViewModel>(messages
                    .GroupBy(UserOf)
                    .Where(g => !string.IsNullOrEmpty(g.Key))
                    .Select(CreateSession)
                    .OrderByDescending(c => c.LastMessageDate));
                ChatSessions = string.Format(LocalisationHelper.TryGetLocalisedTextForKey("HostChatPage_Sessions"), Chats.Count);
            }
            catch (Exception ex)
            {
                ex.TrackError();
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// The guest user a chat message belongs to: the one it is sent to, else the one it is about (its writer).
        /// </summary>
        internal static string UserOf(MessageDTO message)
        {
            return string.IsNullOrEmpty(message.RecipientToAddress) ? message.EntityExternalReference : message.RecipientToAddress;
        }

        private static ChatSessionViewModel CreateSession(IGrouping<string, MessageDTO> chat)
        {
            var messages = chat.OrderBy(m => m.SentDate ?? DateTime.MinValue).ToList();
            var last = messages.Last();
            var photo = messages.Select(m => m.ProfilePhoto).FirstOrDefault(p => !string.IsNullOrEmpty(p));
            return new ChatSessionViewModel
            {
                UserId = chat.Key,
                Name = messages.Select(m => m.ProfileName).FirstOrDefault(n => !string.IsNullOrEmpty(n)) ?? chat.Key,
                ProfilePhoto = photo == null ? null : (ImageSource)photo,
                LastMessage = string.IsNullOrEmpty(last.MessageContent) ? last.AttachmentFileLocationUri : last.MessageContent,
                LastMessageDate = last.SentDate ?? DateTime.MinValue,
                Messages = messages
            };
        }

        private async Task OpenSelectedChatAsync()
        {
            var chat = SelectedChat;
            if (chat == null)
                return;

            SelectedChat = null;
            await NavigationService.NavigateToAsync<ChatViewModel>(chat);
        }
    }
}
