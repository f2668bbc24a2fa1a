using System;

namespace SOLVORO.Mobile.Data.Entity
{
    /// <summary>
    /// One post of a social feed; stored in the SocialFeedItems table.
    /// </summary>
    public class SocialFeedContent : BaseEntity
    {
        public string Content { get; set; }
        public string ImageUrl { get; set; }
        public string MediaUrl { get; set; }
        public string Url { get; set; }
        public DateTime ContentDate { get; set; }
        public int SocialFeedType { get; set; }
        /// <summary>
        /// ExternalReference of the SocialFeedSetting the post was fetched for.
        /// </summary>
        public string SocialFeedSettingReference { get; set; }
    }
}
