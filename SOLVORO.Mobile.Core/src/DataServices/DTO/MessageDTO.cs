/*
 * Describes one message or notification: sender and recipient, content and title, an optional
 * attachment, delivery dates and flags.
 */
using System;
using SOLVORO.Mobile.Data.Entity;

namespace SOLVORO.Mobile.Core.DataServices.DTO
{
    public class MessageDTO
    {
        public string ExternalReference { get; set; }

        /// <summary>
        /// The event is referenced by external reference, as is the entity the message concerns.
        /// </summary>
        public string EventExtRef { get; set; }

        public string MessageContent { get; set; }

        public string MessageTitle { get; set; }

        public string EntityExternalReference { get; set; }

        public string NotificationExternalReference { get; set; }

        /// <summary>
        /// From is kept separately from the name shown for the sender.
        /// </summary>
        public string From { get; set; }

        public string FromDisplayName { get; set; }

        public string Category { get; set; }

        public string Location { get; set; }

        /// <summary>
        /// An attachment is given as a URI plus its content type; both may be absent.
        /// </summary>
        public string AttachmentFileLocationUri { get; set; }

        public string AttachmentFileContentType { get; set; }

        public string RecipientToAddress { get; set; }

        public string ProfilePhoto { get; set; }

        /// <summary>
        /// The name of the chat's user (recipient, else entity reference) from the user manager; set by GetChats.
        /// </summary>
        public string ProfileName { get; set; }

        /// <summary>
        /// Opened, sent and processed dates are all nullable and stay null until set.
        /// </summary>
        public DateTime? OpenedDate { get; set; }

        public DateTime? SentDate { get; set; }

        public DateTime? ProcessedDate { get; set; }

        public bool IsHostMessage { get; set; }

        public bool IsActive { get; set; }

        public bool IsMarketing { get; set; }

        /// <summary>
        /// The kind of message, using the MessageType enum.
        /// </summary>
        public MessageType Type { get; set; }
    }
}
