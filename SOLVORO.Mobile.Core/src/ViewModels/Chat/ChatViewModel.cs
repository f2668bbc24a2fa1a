/*
 * Shows the host's conversation with one guest user and sends text or file attachments to that
 * user. InitializeAsync stores the ChatSessionViewModel from navigation data in _chat, which every
 * later send relies on, so it must run before either command. Both commands go through
 * SendingAsync, which runs the send, fetches all chats again, keeps only this user's messages and
 * rebuilds Messages through ShowMessages. IsBusy is set for the whole send and reload, and both
 * commands check it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmHelpers.Commands;
using SOLVORO.Mobile.Core.DataServices.DTO;
using SOLVORO.Mobile.Core.DataServices.Interfaces;
using SOLVORO.Mobile.Core.Helpers;
using SOLVORO.Mobile.Data.Entity;
using SOLVORO.Mobile.Data.Services;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace SOLVORO.Mobile.Core.ViewModels.Chat
{
    /// <summary>
    /// ChatPage's view model: the host's conversation with one guest user (a ChatSessionViewModel from
    /// the chat list), its messages oldest first, and sending a message or an attachment to the user.
    /// </summary>
    public class ChatViewModel : ViewModelBase
    {
        private readonly IMessageService _messageService;
        private ChatSessionViewModel _chat;
        /// <summary>
        /// Starts as an empty collection so bindings have a list before InitializeAsync runs;
        /// ShowMessages later replaces it entirely.
        /// </summary>
        private ObservableCollection<ChatMessageViewModel> _messages = new ObservableCollection<ChatMessageViewModel>();
        private string _messageText;

        public ChatViewModel(IMessageService messageService)
        {
            _messageService = messageService;
            SendCommand = new AsyncCommand(SendAsync, _ => !IsBusy);
            AttachCommand = new AsyncCommand(AttachAsync, _ => !IsBusy);
        }

        public ObservableCollection<ChatMessageViewModel> Messages
        {
            get => _messages;
            set => SetProperty(ref _messages, value);
        }

        /// <summary>
        /// The message being written.
        /// </summary>
        public string MessageText
        {
            get => _messageText;
            set => SetProperty(ref _messageText, value);
        }

        public ICommand SendCommand { get; }

        public ICommand AttachCommand { get; }

        public override Task InitializeAsync(object navigationData)
        {
            // Navigation data must be a ChatSessionViewModel: any other type throws
            // InvalidCastException, and null fails on the next line.
            _chat = (ChatSessionViewModel)navigationData;
            Title = _chat.Name;
            // Messages are shown in the order the session holds them; only SendingAsync sorts them
            // again.
            ShowMessages(_chat.Messages);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Sends the written text to the user; an empty message is not sent.
        /// </summary>
        private async Task SendAsync()
        {
            // Trimming means whitespace-only input, such as "   ", becomes "" and nothing is sent,
            // while " hi " is sent as "hi".
            var text = MessageText?.Trim();
            if (string.IsNullOrEmpty(text))
                return;

            await SendingAsync(async () =>
            {
                await _messageService.SendHostMessage(text, _chat.UserId);
                // The box is cleared only after the send succeeds; a throwing send skips this
                // line, so the text stays for another try.
                MessageText = null;
            });
        }

        /// <summary>
        /// Picks a file and sends it to the user as a message with the file attached.
        /// </summary>
        private async Task AttachAsync()
        {
            // The picker returns null when the user cancels, and nothing is sent.
            var file = await FilePicker.PickAsync();
            if (file == null)
                return;

            await SendingAsync(async () =>
            {
                // The user id goes into both RecipientToAddress and EntityExternalReference, the
                // two fields a chat's user is taken from, so the reload in SendingAsync finds this
                // message under the same chat.
                var message = new MessageDTO
                {
                    MessageContent = file.FileName, IsHostMessage = true, RecipientToAddress = _chat.UserId, ProcessedDate = DateTime.UtcNow,
                    EntityExternalReference = _chat.UserId, EventExtRef = Settings.EventExternalReference, IsActive = true, IsMarketing = false,
                    SentDate = DateTime.UtcNow, From = Settings.UserId, FromDisplayName = $"{Settings.FirstName} {Settings.LastName}",
                    Category = "chat", Type = MessageType.chat
                };
                using (var stream = await file.OpenReadAsync())
                {
                    // A null result counts as a failed upload; throwing sends it to the catch in
                    // SendingAsync, so the user sees the not-sent alert and no reload happens.
                    if (await _messageService.UploadContentAsync(message, stream, file.FileName, file.ContentType) == null)
                        throw new InvalidOperationException("The attachment was not sent.");
                }
            });
        }

        /// <summary>
        /// Runs a send, then shows the conversation as the back end now holds it; a failed send is reported.
        /// </summary>
        private async Task SendingAsync(Func<Task> send)
        {
            IsBusy = true;
            try
            {
                await send();
                // All chats are fetched, then filtered by user, so the conversation shows what the
                // back end now holds, not a local copy.
                var chats = await _messageService.GetChats();
                // Messages with no SentDate sort as DateTime.MinValue, so they appear before any
                // dated message.
                ShowMessages(chats.Where(m => HostChatViewModel.UserOf(m) == _chat.UserId).OrderBy(m => m.SentDate ?? DateTime.MinValue).ToList());
                // This runs inside the try, so a failure here is also reported as not sent.
                await NavigationService.UpdateAsync<HostChatViewModel>();
            }
            catch (Exception ex)
            {
                ex.TrackError();
                await DialogService.ShowAlertAsync(Localised("ChatPage_NotSent"), Localised("Common_Error"), Localised("Common_OK"));
            }
            finally
            {
                IsBusy = false;
            }
        }

        private void ShowMessages(IList<MessageDTO> messages)
        {
            // The host photo is a file name under the documents folder; with no stored photo,
            // outgoing messages have no avatar.
            var hostPhoto = string.IsNullOrEmpty(Settings.ProfilePhoto) ? null
                : ImageSource.FromFile(Path.Combine(DependencyService.Get<IPathService>().GetDocumentsPath(), Settings.ProfilePhoto));
            Messages = new ObservableCollection<ChatMessageViewModel>(messages.Select(m =>
            {
                bool hasAttachment = !string.IsNullOrEmpty(m.AttachmentFileLocationUri);
                // A null content type counts as "", so the attachment becomes a file, not an
                // image; the match ignores case, so both "image/png" and "IMAGE/PNG" are images.
                bool isImage = hasAttachment && (m.AttachmentFileContentType ?? "").StartsWith("image", StringComparison.OrdinalIgnoreCase);
                // Host messages use the sender's display name and the host photo, all others the
                // chat's name and photo; an image's Source comes from its attachment URI through
                // ImageSource's implicit string conversion.
                return new ChatMessageViewModel
                {
                    Author = m.IsHostMessage
                        ? new ChatAuthor { Name = m.FromDisplayName, Avatar = hostPhoto }
                        : new ChatAuthor { Name = _chat.Name, Avatar = _chat.ProfilePhoto },
                    Text = m.MessageContent,
                    DateTime = m.SentDate ?? DateTime.MinValue,
                    IsOutgoing = m.IsHostMessage,
                    IsImage = isImage,
                    IsFile = hasAttachment && !isImage,
                    Source = isImage ? (ImageSource)m.AttachmentFileLocationUri : null
                };
            }));
        }

        private static string Localised(string key)
        {
            return LocalisationHelper.TryGetLocalisedTextForKey(key);
        }
    }
}
