// Stand-in for Xamarin.Essentials.Browser (and BrowserLaunchMode): opening a web page is recorded, and the device prints it.
using System.Threading.Tasks;
using Xamarin.Forms.Platform.Android;

namespace Xamarin.Essentials
{
    public enum BrowserLaunchMode
    {
        SystemPreferred = 0,
        External = 1
    }

    public static class Browser
    {
        public static Task OpenAsync(string uri, BrowserLaunchMode launchMode)
        {
            SystemUi.Report($"open browser: {uri}");
            return Task.CompletedTask;
        }
    }
}
