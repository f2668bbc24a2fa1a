/*
 * Describes one dashboard tile: its Order position, an enabled flag, a header and text, a
 * DashboardWidgetType, and optional image, video and external link targets, all stored as strings.
 */
using OA.Mobile.Framework.Data;
using System;

namespace SOLVORO.Mobile.Data.Entity
{
    public class DashboardWidget : BaseEntity
    {
        public int Order { get; set; }
        public string Header { get; set; }
        public bool IsEnabled { get; set; }
        public string WidgetText { get; set; }
        /// <summary>
        /// The uploaded image URI and the local image path are kept side by side, and nothing here
        /// copies one into the other.
        /// </summary>
        public string UploadedImageUri { get; set; }
        public string LocalImagePath { get; set; }
        public string ExternalLinkUri { get; set; }
        public DashboardWidgetType Type { get; set; }
        public string LocalVideoPath { get; set; }
    }
}
