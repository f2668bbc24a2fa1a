using System;

namespace SOLVORO.Mobile.Core
{
    /// <summary>
    /// The back end's addresses. Each is scheme, host and port only, because the services replace
    /// the path. They come from the SOLVORO_API_URL setting, read on each access.
    /// </summary>
    public static class GlobalSettings
    {
        private const string DefaultApiUrl = "http://127.0.0.1:5080";

        private static string BaseUrl
        {
            get
            {
                var url = Environment.GetEnvironmentVariable("SOLVORO_API_URL");
                return new Uri(string.IsNullOrWhiteSpace(url) ? DefaultApiUrl : url).GetLeftPart(UriPartial.Authority);
            }
        }

        public static string GuestsEndpoint => BaseUrl;

        public static string DeviceManagementEndpoint => BaseUrl;

        public static string UserManagerAPI => BaseUrl;
    }
}
