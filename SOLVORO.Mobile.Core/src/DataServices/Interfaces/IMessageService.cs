/*
 * Declares reading, marking and clearing messages, counting unread ones, sending chat and host
 * messages, uploading media, sending push notifications and listing chats; it does not inherit
 * IBaseDataService.
 */
using SOLVORO.Mobile.Core.DataServices.DTO;
using SOLVORO.Mobile.Data.Entity;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace SOLVORO.Mobile.Core.DataServices.Interfaces
{
    public interface IMessageService
    {
        Task<IList<Message>> GetAll(MessageType type, bool isForceRefresh, string userId);
        Task<IList<MessageDTO>> GetAllForUser(MessageType type, string userId);
        Task<Message> GetById(int messageId);
        Task CreateMessage(Message message);
        Task<int> GetUnreadMessageCount(bool isChat);
        Task MarkMessageAsRead(int messageId);
        Task ClearMessages(MessageType pushNotification);
        Task<Message> GetByExternalReference(string externalReference);
        Task<Message> GetByEntityExternalReference(string externalReference);
        Task SendMessage(string messageContent);
        /// <summary>
        /// This overload ties the upload to a MessageDTO and returns a string, while the next one
        /// takes only the stream and returns a ProcessMediaResultDTO.
        /// </summary>
        Task<string> UploadContentAsync(MessageDTO dto, Stream fileStream, string filename, string contentType);
        Task<ProcessMediaResultDTO> UploadContentAsync(Stream fileStream, string filename, string contentType);
        Task SendHostMessage(string messageContent, string userId);
        Task ClearMessage(int id);

        /// <summary>
        /// lat and lon are nullable, and the attachment URI and content type default to null, so a
        /// notification can be sent without a location or an attachment.
        /// </summary>
        Task<bool> SendPushNotification(string messageTitle, string messageContent, decimal? lat, decimal? lon,
            string guestGroupReference, string guestReference, string attachmentUri = null, string contentType = null);

        Task<IList<MessageDTO>> GetChats();
    }
}
