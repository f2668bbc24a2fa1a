using System;
using System.IO;

namespace SOLVORO.Mobile.Core.Helpers
{
    /// <summary>
    /// Helpers for turning remote URLs into local file names.
    /// </summary>
    public static class PathHelpers
    {
        /// <summary>
        /// Returns the last path segment of a URL, without its query string; null for an empty URL.
        /// "https://host/files/a.mp3?v=2" gives "a.mp3".
        /// </summary>
        public static string GetFileNameFromUrl(this string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return null;
            }

            var path = Uri.TryCreate(url, UriKind.Absolute, out var uri) ? uri.AbsolutePath : url.Split('?', '#')[0];

            return Path.GetFileName(Uri.UnescapeDataString(path));
        }
    }
}
