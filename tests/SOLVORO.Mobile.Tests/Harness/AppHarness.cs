// Test harness: a fresh phone (HOME with Documents/), the back end started in-process on a free port, and the app launched through the device as AndroidHost does.
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using AndroidHost;
using Microsoft.AspNetCore.Builder;
using SOLVORO.BackEnd;
using Xamarin.Forms;

namespace SOLVORO.Mobile.Tests.Harness
{
    /// <summary>
    /// The app as a guest meets it: launched on a fresh device against a fresh back end. Device gives the screen
    /// (Show, Tap, Type, Back, CurrentPage); Output holds what the device printed.
    /// </summary>
    public sealed class AppHarness : IDisposable
    {
        readonly string _previousHome = Environment.GetEnvironmentVariable("HOME");
        readonly string _previousApiUrl = Environment.GetEnvironmentVariable("SOLVORO_API_URL");

        AppHarness()
        {
            Home = Path.Combine(Path.GetTempPath(), "solvoro-device-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(Home, "Documents"));
            Environment.SetEnvironmentVariable("HOME", Home);
            ApiUrl = $"http://127.0.0.1:{FreePort()}";
            Environment.SetEnvironmentVariable("SOLVORO_API_URL", ApiUrl);
            BackEnd = BackEndServer.Start(ApiUrl);
        }

        /// <summary>The device's home folder (its documents and preferences live here).</summary>
        public string Home { get; }

        public string ApiUrl { get; }

        public WebApplication BackEnd { get; }

        public AndroidDevice Device { get; private set; }

        public StringWriter Output { get; } = new StringWriter();

        public Application Application => Application.Current;

        /// <summary>Starts the back end and launches the app on a fresh device.</summary>
        public static AppHarness Launch()
        {
            var app = new AppHarness();
            app.Device = AndroidDevice.Launch(app.Output);
            return app;
        }

        /// <summary>Switches the phone off and on again and launches the app: same home, same back end.</summary>
        public void Restart()
        {
            Device.Dispose();
            Device = AndroidDevice.Launch(Output);
        }

        /// <summary>
        /// The organiser changes the back end's data.
        /// </summary>
        public void Organiser(string path, string json)
        {
            new HttpClient().PostAsync(ApiUrl + path, new StringContent(json, Encoding.UTF8, "application/json")).Result.EnsureSuccessStatusCode();
        }

        public void Dispose()
        {
            Device?.Dispose();
            BackEnd.StopAsync().Wait();
            ((IDisposable)BackEnd).Dispose();
            Environment.SetEnvironmentVariable("HOME", _previousHome);
            Environment.SetEnvironmentVariable("SOLVORO_API_URL", _previousApiUrl);
            try { Directory.Delete(Home, true); }
            catch (IOException) { }
        }

        static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
