using System.IO;
using Xunit;
namespace SOLVORO.Mobile.Tests.Tickets
{
    public class ZzScratch
    {
        [Fact]
        public void Dump()
        {
            using var app = Harness.AppHarness.Launch();
            var s = app.Device.Show();
            app.Device.Type(3, "ANNA01");
            SOLVORO.Mobile.Core.Helpers.Settings.IsPasskitEnabled = true;
            app.Device.Step(() => SOLVORO.Mobile.Core.ViewModels.Base.ViewModelLocator.Resolve<SOLVORO.Mobile.Core.Services.INavigationService>().NavigateToAsync<SOLVORO.Mobile.Core.ViewModels.TicketWallet.TicketWalletPageViewModel>());
            app.Device.Tap("Summit pass");
            app.Device.Tap("Approve");
            File.WriteAllText("/tmp/tickets-dump.txt", app.Output.ToString());
        }
    }
}
