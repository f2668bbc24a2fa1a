using System.Text.RegularExpressions;
using SOLVORO.Mobile.Core.Services;
using SOLVORO.Mobile.Core.ViewModels;
using SOLVORO.Mobile.Core.ViewModels.Base;
using SOLVORO.Mobile.Tests.Harness;
using Xunit;
using Xunit.Abstractions;

namespace SOLVORO.Mobile.Tests.HostCheckin
{
    public class HostCheckinTests
    {
        private readonly ITestOutputHelper _output;

        public HostCheckinTests(ITestOutputHelper output)
        {
            _output = output;
        }

        [Fact]
        public void Explore()
        {
            using var app = AppHarness.Launch();
            try
            {
                app.Device.Type(Number(app.Device.Show(), "[Enter code]"), "HOST03");
                app.Restart();
                app.Device.Step(() => ViewModelLocator.Resolve<INavigationService>().NavigateToAsync<HostCheckinViewModel>());
                app.Device.Type(Number(app.Device.Show(), "[search:"), "Anna");
                app.Device.Tap("Anna Silva");
                app.Device.Tap("Check in selected");
                app.Device.Tap("OK");
                app.Device.Type(Number(app.Device.Show(), "[search:"), "Ben");
                app.Device.Tap("Ben Okafor");
                app.Device.Tap("OK");
                app.Device.Type(Number(app.Device.Show(), "[search:"), "Carla Mendes");
                app.Device.Tap("Create guest");
                app.Device.Tap("QR scanner");
                app.Device.Scan("checkin=a0000000-0000-0000-0000-000000000001,act-keynote");
                app.Device.Tap("OK");
                app.Device.Scan("checkin=a0000000-0000-0000-0000-000000000002,act-keynote");
                app.Device.Tap("OK");
                app.Device.Tap("NFC scanner");
                app.Device.Nfc("BEN02");
                app.Device.Tap("OK");
                app.Device.Nfc("NOPE");
            }
            finally
            {
                _output.WriteLine(app.Output.ToString());
            }
        }

        private static int Number(string screen, string text)
        {
            return int.Parse(Regex.Match(screen, @"^\s*(\d+)\. " + Regex.Escape(text), RegexOptions.Multiline).Groups[1].Value);
        }
    }
}
