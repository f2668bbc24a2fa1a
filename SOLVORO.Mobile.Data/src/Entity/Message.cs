/*
 * One message with a subject, body, sender and recipient, category, reference, optional sender
 * display name, location and attachment URI, and nullable read and archive dates.
 */
using OA.Mobile.Framework.Data;
using System;
using System.ComponentModel.DataAnnotations;

namespace SOLVORO.Mobile.Data.Entity
{
    public class Message : BaseEntity
    {
        public Message ()
        {
        }

        /// <summary>
        /// Subject is capped at 500 characters and From, To and Category at 255, while Body has no
        /// length limit.
        /// </summary>
        [StringLength(500)]
        public string Subject { get; set; }

        public string Body { get; set; }

        [StringLength(255)]
        public string From { get; set; }

        [StringLength(255)]
        public string To { get; set; }

        [StringLength(255)]
        public string Category { get; set; }

        /// <summary>
        /// Both dates are nullable, so a message can be stored before either one is set.
        /// </summary>
        public DateTime? ReadDate { get; set; }

        public DateTime? ArchiveDate { get; set; }

        public string MessageReference { get; set; }

        /// <summary>
        /// External reference for message topic, e.g. ChatRoom
        /// </summary>
        public string EntityExternalReference { get; set; }

        public string FromDisplayName { get; set; }
        public string Location { get; set; }
        public string AttachmentUri { get; set; }
    }
}
