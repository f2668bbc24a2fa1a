using System;
using System.Collections.Generic;
using SOLVORO.Mobile.Data.Entity;

namespace SOLVORO.Mobile.Core.DataServices.DTO
{
    /// <summary>
    /// The event's branding: colours as "#RRGGBB" and font resource keys.
    /// </summary>
    public class AppConfigurationDTO
    {
        public DateTime? LastUpdatedDate { get; set; }

        public string BrandColor { get; set; }

        public string SecondaryColor { get; set; }

        public string NavbarColor { get; set; }

        public string NavbarTextColor { get; set; }

        public string LoginBodyTextColor { get; set; }

        public string IntroductionColor { get; set; }

        public string FontFamily { get; set; }

        public string HeadingFontFamily { get; set; }

        public string SubHeadingFontFamily { get; set; }

        public string NavbarFontFamily { get; set; }

        /// <summary>
        /// Which feature tabs the app shows.
        /// </summary>
        public List<TabItem> TabItems { get; set; }
    }
}
