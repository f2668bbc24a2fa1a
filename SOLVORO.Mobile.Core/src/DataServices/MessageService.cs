/*
 * Keeps the device's message store in step with the device-management server and wraps the
 * server's chat, push-notification and attachment endpoints. Local reads go through a repository.
 * GetAll first pulls the guest's messages from the server when online, forced and holding a valid
 * access token, merges them into the repository by ExternalReference, and then returns from the
 * repository. Sends and uploads build a UriBuilder on a configured endpoint and post a DTO through
 * the inherited request provider; SendMessage also keeps a local copy carrying the server's
 * reference. Read and archive state is stored on the local entities, and reads are also reported
 * to the server when online.
 */
using AutoMapper;
using SOLVORO.Mobile.Core.DataServices.Base;
using SOLVORO.Mobile.Core.DataServices.DTO;
using SOLVORO.Mobile.Core.DataServices.Interfaces;
using SOLVORO.Mobile.Core.Helpers;
using SOLVORO.Mobile.Data;
using SOLVORO.Mobile.Data.Entity;
using SOLVORO.Mobile.Data.Repository;
using Microsoft.AppCenter.Crashes;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace SOLVORO.Mobile.Core.DataServices
{
    public class MessageService : BaseDataService, IMessageService
    {
        private readonly MessageRepository _repository;
        private readonly IMapper _mapper;

        public MessageService(DataServices.Base.IRequestProvider requestProvider, IMapper mapper)
            : base(requestProvider)
        {
            // The repository is bound to App.Database and to the LocalEventUserId value read when
            // this service is constructed; every local read and write below goes through it.
            _repository = new MessageRepository(App.Database, Settings.LocalEventUserId);
            _mapper = mapper;
        }

        public async Task CreateMessage(Data.Entity.Message message)
        {
            await _repository.SaveAsync(message);
        }
        /// <summary>
        /// The server step runs only when the app is online, isForceRefresh is true, the access
        /// token checks out, a guest reference is set and userId is non-empty; otherwise only the
        /// local list is returned.
        /// </summary>
        public async Task<IList<Data.Entity.Message>> GetAll(MessageType type, bool isForceRefresh, string userId)
        {
            if (App.IsOnline && isForceRefresh && CheckAccessToken())
            {
                if (Settings.GuestReference != Guid.Empty && !string.IsNullOrEmpty(userId))
                {
                    // Archived rows are included so that a server message the user already
                    // archived is found and updated rather than inserted a second time.
                    var existingMessages = await _repository.GetAllIncludingArchivedAsync(type == MessageType.chat);
                    var builder = new UriBuilder(GlobalSettings.DeviceManagementEndpoint) { Path = $"message/GetPushNotificationsForGuestUserAsync/{userId}/{Settings.GuestReference}/{type.ToString()}" };
                    string uri = builder.ToString();
                    var messagesFromServer = await _requestProvider.GetAsync<List<MessageDTO>>(uri);
                    if (messagesFromServer != null)
                    {
                        foreach (MessageDTO messageFromServer in messagesFromServer)
                        {
                            // Messages belonging to another event are skipped and never stored.
                            if (messageFromServer.EventExtRef == Settings.EventExternalReference)
                            {
                                // Messages are matched by ExternalReference, and the first local
                                // match wins.
                                var existingMessageOnDevice = existingMessages.FirstOrDefault(a => a.ExternalReference == messageFromServer.ExternalReference);
                                if (existingMessageOnDevice != null)
                                {
                                    existingMessageOnDevice.ReadDate = messageFromServer.OpenedDate;
                                    existingMessageOnDevice.Body = messageFromServer.MessageContent;
                                    existingMessageOnDevice.Subject = messageFromServer.MessageTitle;
                                    // A missing SentDate is stored as DateTime.MinValue rather
                                    // than null.
                                    existingMessageOnDevice.CreatedDate = messageFromServer.SentDate ?? DateTime.MinValue;
                                    existingMessageOnDevice.EntityExternalReference = messageFromServer.EntityExternalReference;
                                    existingMessageOnDevice.From = messageFromServer.From;
                                    existingMessageOnDevice.ExternalReference = messageFromServer.ExternalReference;
                                    existingMessageOnDevice.Category = messageFromServer.Category;
                                    existingMessageOnDevice.Location = messageFromServer.Location;
                                    existingMessageOnDevice.AttachmentUri = messageFromServer.AttachmentFileLocationUri;

                                    // For the activity category the entity reference becomes
                                    // NotificationExternalReference, replacing the value set a few
                                    // lines above.
                                    if (messageFromServer.Category == "activity") existingMessageOnDevice.EntityExternalReference = messageFromServer.NotificationExternalReference;
                                    await _repository.SaveAsync(existingMessageOnDevice);
                                }
                                else
                                {
                                    // New rows take both ExternalReference and MessageReference
                                    // from the server's ExternalReference; MarkMessageAsRead later
                                    // reports reads by MessageReference.
                                    var message = new Data.Entity.Message()
                                    {
                                        CreatedDate = messageFromServer.SentDate ?? DateTime.MinValue,
                                        Body = messageFromServer.MessageContent,
                                        Subject = messageFromServer.MessageTitle,
                                        ExternalReference = messageFromServer.ExternalReference,
                                        MessageReference = messageFromServer.ExternalReference,
                                        EntityExternalReference = messageFromServer.EntityExternalReference,
                                        Category = messageFromServer.Category,
                                        ReadDate = messageFromServer.OpenedDate,
                                        FromDisplayName = messageFromServer.FromDisplayName,
                                        Location = messageFromServer.Location,
                                        From = messageFromServer.From,
                                        AttachmentUri = messageFromServer.AttachmentFileLocationUri
                                    };
                                    if (messageFromServer.Category == "activity") message.EntityExternalReference = messageFromServer.NotificationExternalReference;
                                    await _repository.SaveAsync(message);
                                }
                            }
                        }
                    }
                }
            }
            // This runs in every case, so the caller gets the local list even when the sync was
            // skipped or the server returned null.
            List<Data.Entity.Message> messages = await _repository.GetAllAsync(type == MessageType.chat);
            return messages;
        }
        /// <summary>
        /// Fetches the same server list as GetAll but returns the DTOs without saving them. When
        /// offline, without a token, guest reference or userId, or on a null response, it returns
        /// an empty list.
        /// </summary>
        public async Task<IList<MessageDTO>> GetAllForUser(MessageType type, string userId)
        {
            if (App.IsOnline && CheckAccessToken())
            {
                if (Settings.GuestReference != Guid.Empty && !string.IsNullOrEmpty(userId))
                {
                    var existingMessages = await _repository.GetAllIncludingArchivedAsync(type == MessageType.chat);
                    var builder = new UriBuilder(GlobalSettings.DeviceManagementEndpoint) { Path = $"message/GetPushNotificationsForGuestUserAsync/{userId}/{Settings.GuestReference}/{type.ToString()}" };
                    string uri = builder.ToString();
                    var messagesFromServer = await _requestProvider.GetAsync<List<MessageDTO>>(uri);
                    if (messagesFromServer != null)
                    {
                        return messagesFromServer;
                    }
                }
            }
            return new List<MessageDTO>();
        }

        public async Task<Data.Entity.Message> GetById(int messageId)
        {
            var fromDevice = await _repository.GetByIdAsync(messageId);
            return fromDevice;
        }

        public async Task<Data.Entity.Message> GetByExternalReference(string externalReference)
        {
            var fromDevice = await _repository.GetByExternalReferenceAsync(externalReference);
            return fromDevice;
        }
        public async Task<Data.Entity.Message> GetByEntityExternalReference(string entityExternalReference)
        {
            var fromDevice = await _repository.GetByEntityExternalReferenceAsync(entityExternalReference);
            return fromDevice;
        }
        /// <summary>
        /// Counts with Settings.UserId rather than the LocalEventUserId the repository was built
        /// with.
        /// </summary>
        public async Task<int> GetUnreadMessageCount(bool isChat)
        {
            var count = await _repository.GetUnreadMessageCount(isChat, Settings.UserId);
            return count;
        }
        public async Task MarkMessageAsRead(int messageId)
        {
            try
            {
                var message = await _repository.GetByIdAsync(messageId);
                if (message != null)
                {
                    // The time is stamped before the post, so the server and the local row carry
                    // the same UTC value.
                    message.ReadDate = DateTime.UtcNow;
                    if (App.IsOnline && CheckAccessToken())
                    {
                        var builder = new UriBuilder(GlobalSettings.DeviceManagementEndpoint) { Path = $"message/read" };
                        string uri = builder.ToString();
                        MessageReadDTO dto = new MessageReadDTO() { ReadDate = message.ReadDate.Value, MessageReference = message.MessageReference };
                        await _requestProvider.PostAsync<MessageReadDTO, ResultDTO<string>>(uri, dto);
                    }
                    // The local save also runs when offline. If the post throws, control jumps to
                    // the catch first and the read date is not saved.
                    await _repository.SaveAsync(message);
                }
            }
            catch (Exception ex)
            {
                CrashHelper.TrackError(ex);
            }
        }
        /// <summary>
        /// Empty content does nothing. The entity is saved only inside the online branch, after the
        /// post.
        /// </summary>
        public async Task SendMessage(string messageContent)
        {
            if (!string.IsNullOrEmpty(messageContent))
            {
                Data.Entity.Message message = new Data.Entity.Message { Body = messageContent, From = Settings.UserId, CreatedDate = DateTime.UtcNow, Category = "chat" };
                if (App.IsOnline)
                {
                    var builder = new UriBuilder(GlobalSettings.DeviceManagementEndpoint) { Path = $"message/post" };
                    string uri = builder.ToString();
                    // The sender's UserId fills both From and EntityExternalReference, which
                    // GetChats later uses to look up the sender's name.
                    MessageDTO dto = new MessageDTO() { MessageContent = messageContent, IsHostMessage = false, ProcessedDate = DateTime.UtcNow, EntityExternalReference = Settings.UserId, EventExtRef = Settings.EventExternalReference, IsActive = true, IsMarketing = false, SentDate = DateTime.UtcNow, From = Settings.UserId.ToString(), FromDisplayName = $"{Settings.FirstName} {Settings.LastName}", Category = "chat", Type = MessageType.chat };

                    var result = await _requestProvider.PostAsync<MessageDTO, ResultDTO<string>>(uri, dto);
                    // When Success is false the message is still saved, but without
                    // ExternalReference or MessageReference.
                    if (result.Success)
                    {
                        message.ExternalReference = result.Value;
                        message.MessageReference = result.Value;
                    }

                    await _repository.SaveAsync(message);
                }

            }
        }
        /// <summary>
        /// Posts a host chat addressed to userId, which is set as both RecipientToAddress and
        /// EntityExternalReference; nothing is stored locally.
        /// </summary>
        public async Task SendHostMessage(string messageContent, string userId)
        {
            if (!string.IsNullOrEmpty(messageContent))
            {
                if (App.IsOnline)
                {
                    var builder = new UriBuilder(GlobalSettings.DeviceManagementEndpoint) { Path = $"message/post" };
                    string uri = builder.ToString();
                    MessageDTO dto = new MessageDTO() { MessageContent = messageContent, IsHostMessage = true, RecipientToAddress = userId, ProcessedDate = DateTime.UtcNow, EntityExternalReference = userId, EventExtRef = Settings.EventExternalReference, IsActive = true, IsMarketing = false, SentDate = DateTime.UtcNow, From = Settings.UserId.ToString(), FromDisplayName = $"{Settings.FirstName} {Settings.LastName}", Category = "chat", Type = MessageType.chat };
                   
                    var result = await _requestProvider.PostAsync<MessageDTO, ResultDTO<string>>(uri, dto);
                    if (result.Success)
                    {
                    }
                }
                
            }
        }

        /// <summary>
        /// Fetches the current event's chat messages from the server and fills in each message's
        /// display name and profile photo, looking users up one at a time in the user-management
        /// API. When offline or on an empty response it returns an empty list.
        /// </summary>
        public async Task<IList<MessageDTO>> GetChats()
        {
            if (App.IsOnline)
            {
                UriBuilder builder = new UriBuilder(GlobalSettings.DeviceManagementEndpoint);
                builder.Path = $"message/getall";
                // Makes one request for page 0 with a page size of 1000, filtered by the current
                // event and by the chat type.
                var requestDto = new RequestDTO() { PageNumber = 0, PageSize = 1000 };
                requestDto.FilterDescriptors.Add(new SearchFilterDTO() { PropertyName = "EventExtRef", Term = Settings.EventExternalReference, Operator = FilterOperatorDto.IsEqualTo, Type = typeof(String) });
                requestDto.FilterDescriptors.Add(new SearchFilterDTO() { PropertyName = "Type", Term = Data.Entity.MessageType.chat, Operator = FilterOperatorDto.IsEqualTo, Type = typeof(Enum) });

                string uri = builder.ToString();
                var fromServer = await _requestProvider.PostAsync<RequestDTO, SearchResultDTO<MessageDTO>>(uri, requestDto);
                if (fromServer != null && fromServer.Results != null)
                {
                    Dictionary<string, string> userProfiles = new Dictionary<string, string>();
                    Dictionary<string, string> userNames = new Dictionary<string, string>();
                    var uniqueUserReferences = fromServer.Results.Where(a => a.RecipientToAddress != null).Select(a => a.RecipientToAddress).ToList();
                    var otherReferences = fromServer.Results?.Where(a => !string.IsNullOrWhiteSpace(a.EntityExternalReference))?.Select(a => a.EntityExternalReference)?.ToList() ?? new List<string>();
                    uniqueUserReferences.AddRange(otherReferences);
                    // Recipient and sender references are merged and de-duplicated, so each user
                    // is fetched once and userProfiles.Add below never meets a duplicate key.
                    uniqueUserReferences = uniqueUserReferences.Distinct().ToList();
                    var userBuilder = new UriBuilder(GlobalSettings.UserManagerAPI);
                    // The provider is switched to module "2" for the user lookups and set to "6"
                    // in the finally block, even when a lookup throws.
                    _requestProvider.UpdateModule("2");
                    // An exception in either loop stops the enrichment at that point, and the
                    // results are still returned as far as they were filled.
                    try
                    {
                        foreach (string user in uniqueUserReferences)
                        {
                            userBuilder.Path = $"applicationuser/getbyexternalreference/{user}";
                            uri = userBuilder.ToString();
                            var userFromServer = await _requestProvider.GetAsync<ApplicationUserDTO>(uri);
                            if (userFromServer != null && !string.IsNullOrEmpty(userFromServer.ProfilePhotoUri))
                            {
                                userProfiles.Add(user, userFromServer.ProfilePhotoUri);
                            }
                            // The user's name, for the host's chat list
                            if (userFromServer != null) userNames[user] = $"{userFromServer.FirstName} {userFromServer.LastName}".Trim();
                        }

                        // The name key works like this: a host message to guest A has
                        // RecipientToAddress A, so A's name is used. A guest message with no
                        // recipient falls back to its EntityExternalReference, which is the
                        // sender.
                        foreach (MessageDTO m in fromServer.Results)
                        {
                            // The chat user's name
                            if (userNames.TryGetValue(string.IsNullOrEmpty(m.RecipientToAddress) ? m.EntityExternalReference ?? "" : m.RecipientToAddress, out var name)) m.ProfileName = name;
                            // Photos are attached only through RecipientToAddress, so messages
                            // without a recipient get a name but no photo.
                            if (!string.IsNullOrEmpty(m.RecipientToAddress))
                            {
                                if (userProfiles.ContainsKey(m.RecipientToAddress))
                                {
                                    m.ProfilePhoto = userProfiles[m.RecipientToAddress];
                                }
                            }
                        }
                    }
                    catch (Exception) { }
                    finally
                    {
                        _requestProvider.UpdateModule("6");
                    }
                    return fromServer.Results;
                }
            }
            return new List<MessageDTO>();
        }
        /// <summary>
        /// Schedules an immediate push notification for the current event through the guests
        /// endpoint, with one "en" translation and a UTC timezone. Returns false for empty content
        /// or when offline; otherwise returns the server's Success flag.
        /// </summary>
        public async Task<bool> SendPushNotification(string messageTitle, string messageContent, decimal? lat, decimal? lon, string guestGroupReference, string guestReference, string attachmentUri = null, string contentType = null)
        {
            if (!string.IsNullOrEmpty(messageContent))
            {
                if (App.IsOnline)
                {
                    var builder = new UriBuilder(GlobalSettings.GuestsEndpoint) { Path = $"event/sendnotification" };
                    string uri = builder.ToString();
                    // A coordinate of exactly 0 is sent as null, and the parameter itself is
                    // overwritten too. For example, lat 0 and lon 4.5 become Latitude null and
                    // Longitude 4.5.
                    SendNotificationDTO dto = new SendNotificationDTO()
                    {
                        Translations = new List<SendNotificationTranslationDTO>()
                        {
                            new SendNotificationTranslationDTO() {Message = messageContent,Title = messageTitle, Culture = "en"}
                        },
                        EventExternalRef = Settings.EventExternalReference,
                        IsActive = true,
                        ScheduledDate = DateTime.UtcNow,
                        AttachmentUri = attachmentUri,
                        AttachmentContentType = contentType,
                        Timezone = "UTC",
                        Latitude = lat = lat == 0 ? null : lat,
                        Longitude = lon = lon == 0 ? null : lon,
                        GuestGroupExternalReference = guestGroupReference,
                        GuestExternalReference = guestReference
                    };


                    var result = await _requestProvider.PostAsync<SendNotificationDTO, ResultDTO<SendNotificationDTO>>(uri, dto);
                    return result.Success;
                }
            }
            return false;
        }

        /// <summary>
        /// Uploads the file as a multipart part named file, then posts dto as a message carrying
        /// the returned ImageUrl and contentType. Returns the server's value for the message, or
        /// null when offline or when either post fails.
        /// </summary>
        public async Task<string> UploadContentAsync(MessageDTO dto, Stream fileStream, string filename, string contentType)
        {
            if (App.IsOnline)
            {
                // Rewinds a stream that may already have been read, so the whole file is sent.
                if (fileStream != null) fileStream.Position = 0;
                var builder = new UriBuilder(GlobalSettings.DeviceManagementEndpoint) { Path = $"message/UploadAttachment" };
                string uri = builder.ToString();

                HttpContent fileStreamContent = new StreamContent(fileStream);
                fileStreamContent.Headers.ContentDisposition =
                    new ContentDispositionHeaderValue("form-data")
                    {
                        Name = "file",
                        FileName = filename
                    };
                fileStreamContent.Headers.ContentType =
                    new MediaTypeHeaderValue(contentType);

                // Disposing the form content also disposes the stream content added to it.
                using (var formData = new MultipartFormDataContent())
                {
                    formData.Add(fileStreamContent);
                    var uploadMediaResponse = await _requestProvider.PostAsync<ResultDTO<ProcessMediaResultDTO>>(uri, formData);
                    if (uploadMediaResponse != null && uploadMediaResponse.Success)
                    {
                        var mediaResult = uploadMediaResponse.Value;

                        // The same builder is reused with only its Path changed, so the message
                        // post goes to the same host.
                        builder.Path = $"message/post";
                        uri = builder.ToString();

                        dto.AttachmentFileLocationUri = mediaResult.ImageUrl;
                        dto.AttachmentFileContentType = contentType;

                        var response = await _requestProvider.PostAsync<MessageDTO, ResultDTO<string>>(uri, dto);
                        if (response != null && response.Success)
                        {
                            return response.Value;
                        }
                    }
                }

            }
            return null;
        }


        /// <summary>
        /// Uploads only the file, in the same form as the other overload, and returns the media
        /// result or null. The stream is not rewound here, so the caller must position it first.
        /// </summary>
        public async Task<ProcessMediaResultDTO> UploadContentAsync(Stream fileStream, string filename, string contentType)
        {
            if (App.IsOnline)
            {
                var builder = new UriBuilder(GlobalSettings.DeviceManagementEndpoint) { Path = $"message/UploadAttachment" };
                string uri = builder.ToString();

                HttpContent fileStreamContent = new StreamContent(fileStream);
                fileStreamContent.Headers.ContentDisposition =
                    new ContentDispositionHeaderValue("form-data")
                    {
                        Name = "file",
                        FileName = filename
                    };
                fileStreamContent.Headers.ContentType =
                    new MediaTypeHeaderValue(contentType);

                using (var formData = new MultipartFormDataContent())
                {
                    formData.Add(fileStreamContent);
                    var uploadMediaResponse = await _requestProvider.PostAsync<ResultDTO<ProcessMediaResultDTO>>(uri, formData);

                    if (uploadMediaResponse != null && uploadMediaResponse.Success)
                    {
                        return uploadMediaResponse.Value;
                    }
                }

            }
            return null;
        }

        /// <summary>
        /// Archives rather than deletes: each message in the list GetAll would return gets
        /// ArchiveDate set and is saved one at a time.
        /// </summary>
        public async Task ClearMessages(MessageType type)
        {
            var messages = await _repository.GetAllAsync(type == MessageType.chat);
            foreach (var m in messages)
            {
                m.ArchiveDate = DateTime.UtcNow;
                await _repository.SaveAsync(m);
            }
        }

        /// <summary>
        /// Archives a single message by id in the same way.
        /// </summary>
        public async Task ClearMessage(int messageId)
        {
            var message = await _repository.GetByIdAsync(messageId);
            message.ArchiveDate = DateTime.UtcNow;
            await _repository.SaveAsync(message);
        }
    }
}
