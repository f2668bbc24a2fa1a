/*
 * A notification to send for an event: a title and message per culture, a scheduled date with its
 * time zone, an optional attachment with its content type, and optional guest group and guest
 * references.
 */
using System;
using System.Collections.Generic;

namespace SOLVORO.Mobile.Core.DataServices.DTO
{
    public class SendNotificationDTO
    {
        public List<SendNotificationTranslationDTO> Translations { get; set; }

        public string EventExternalRef { get; set; }

        public bool IsActive { get; set; }

        public DateTime ScheduledDate { get; set; }

        public string AttachmentUri { get; set; }

        public string AttachmentContentType { get; set; }

        public string Timezone { get; set; }

        /// <summary>
        /// Latitude and Longitude are nullable, so a notification may carry no location.
        /// </summary>
        public decimal? Latitude { get; set; }

        public decimal? Longitude { get; set; }

        public string GuestGroupExternalReference { get; set; }

        public string GuestExternalReference { get; set; }
    }

    public class SendNotificationTranslationDTO
    {
        public string Message { get; set; }

        public string Title { get; set; }

        public string Culture { get; set; }
    }
}
