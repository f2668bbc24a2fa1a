/*
 * One item of a social feed: its content, link and date, and processed and original image and
 * media URLs, tied to its feed setting by reference.
 */
using System;

namespace SOLVORO.Mobile.Core.DataServices.DTO
{
    public class SocialFeedContentDTO
    {
        public string ExternalReference { get; set; }

        public bool IsActive { get; set; }

        public DateTime? LastUpdatedDate { get; set; }

        public string Content { get; set; }

        /// <summary>
        /// SocialFeedType is a plain int, not an enum, so it holds whatever value the server sends.
        /// </summary>
        public int SocialFeedType { get; set; }

        public string Url { get; set; }

        public DateTime ContentDate { get; set; }

        public string SocialFeedSettingReference { get; set; }

        public string MediaUrl { get; set; }

        public string ImageUrl { get; set; }

        public string OriginalImageUrl { get; set; }

        public string OriginalMediaUrl { get; set; }
    }
}
