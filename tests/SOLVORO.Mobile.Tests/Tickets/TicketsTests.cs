/*
 * Checks the ticket wallet and ticket detail screens for the sample guest registered in the
 * constructor, along with the ticket state the back end holds after each action. Every test gets
 * its own harness and registration, opens the wallet by navigating to its view model, and reads
 * the current page's view model through Wallet. Back-end state is fetched by blocking HTTP calls
 * to the Guests store, where BackEndTicket finds ticket tk-anna-1. Post adds a ticket through the
 * API, and barcodes are checked by decoding the rendered image with ZXing.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;
using SkiaSharp;
using SOLVORO.Mobile.Core.Helpers;
using SOLVORO.Mobile.Core.Pages;
using SOLVORO.Mobile.Core.Pages.TicketWallet;
using SOLVORO.Mobile.Core.Services;
using SOLVORO.Mobile.Core.ViewModels.Base;
using SOLVORO.Mobile.Core.ViewModels.TicketWallet;
using SOLVORO.Mobile.Tests.Harness;
using Xamarin.Forms;
using Xunit;
using CoreApp = SOLVORO.Mobile.Core.App;

namespace SOLVORO.Mobile.Tests.Tickets
{
    /// <summary>
    /// The ticket wallet and a ticket's detail of the sample guest Anna (ANNA01), registered on the
    /// device, whose tickets came with the guest sync: listing, barcode, refresh, saving, the wallet
    /// pass, and the approval flow on the back end.
    /// </summary>
    public class TicketsTests : IDisposable
    {
        private readonly AppHarness _app = AppHarness.Launch();

        public TicketsTests()
        {
            // Registration runs with no restart; tests reach the wallet by navigation, not from
            // the home page.
            _app.Device.Type(Number(_app.Device.Show(), "[Enter code]"), "ANNA01");
        }

        public void Dispose() => _app.Dispose();

        [Fact]
        public void TheWalletListsTheTicketsWithThumbnails()
        {
            var screen = OpenWallet();

            Assert.Contains("=== Tickets [TicketWalletPage] ===", screen);
            Assert.Contains("Ticket | Summit pass", screen);
            Assert.Contains("Ticket | Gala dinner", screen);
            // Each thumbnail must be a file image whose file exists on disk.
            Assert.All(Wallet.Tickets, a => Assert.True(File.Exists(((FileImageSource)a.Thumbnail).File)));
            Assert.Empty(_app.Device.Crashes);
        }

        [Fact]
        public void OfflineTheWalletShowsTheTicketsTheGuestSyncStored()
        {
            CoreApp.IsOnline = false;
            // The app's flag is cleared and the back end is stopped and waited on, so the wallet
            // can list both tickets only from the store that the guest sync filled.
            _app.BackEnd.StopAsync().Wait();

            var screen = OpenWallet();

            Assert.Contains("Ticket | Summit pass", screen);
            Assert.Contains("Ticket | Gala dinner", screen);
        }

        [Fact]
        public void ATicketThatShowsABarcodeShowsOneThatDecodesToItsData()
        {
            OpenWallet();

            var summitPass = Wallet.Tickets.Single(a => a.FileName == "Summit pass");
            Assert.True(summitPass.IsShowBarcode);
            // The barcode is decoded from its image, so the test proves that the image encodes the
            // ticket's data, not just that an image is there.
            Assert.Equal("LPS-0001-ANNA", Decode(summitPass.Barcode));
            var galaDinner = Wallet.Tickets.Single(a => a.FileName == "Gala dinner");
            Assert.False(galaDinner.IsShowBarcode);
            Assert.Null(galaDinner.Barcode);
        }

        [Fact]
        public void RefreshPicksUpATicketAddedOnTheBackEnd()
        {
            // The refresh button renders as an empty pair of parentheses; its number is taken
            // before the back end gains a ticket.
            var refresh = Number(OpenWallet(), "()");
            // A third ticket is added on the back end directly with a PDF file; after refresh, a
            // PNG of the same name must exist in the documents subfolder.
            Post("/ticket/save", new JObject { ["GuestExternalReference"] = AnnaReference(), ["Name"] = "Fado night", ["UploadedFileUri"] = "~/files/tk-anna-3.pdf" });

            _app.Device.Tap(refresh.ToString());

            Assert.Contains("Ticket | Fado night", _app.Device.Show());
            Assert.True(File.Exists(Documents("documents", "tk-anna-3.png")));
        }

        [Fact]
        public void SavingATicketWritesItsFileWhereTheDeviceCanOpenIt()
        {
            OpenWallet();

            _app.Device.Tap("Save ticket");

            Assert.Equal("Your ticket was saved as tk-anna-1.pdf.", _app.Device.Dialog.Message);
            // Saving copies the file from the documents subfolder to the documents folder itself,
            // byte for byte.
            Assert.Equal(File.ReadAllBytes(Documents("documents", "tk-anna-1.pdf")), File.ReadAllBytes(Documents("tk-anna-1.pdf")));
        }

        [Fact]
        public void WithWalletPassesTheAddToWalletButtonHandsThePassToTheWallet()
        {
            // The setting is turned on before the wallet opens, so the wallet opens with passes
            // enabled.
            Settings.IsPasskitEnabled = true;
            OpenWallet();

            _app.Device.Tap("Add to Wallet");

            Assert.Contains("open file: " + Documents("passes", "tk-anna-1.pkpass"), _app.Output.ToString());
            // Exactly one ticket records a local pass path after the pass is handed over.
            Assert.Single(Wallet.Tickets, a => a.PassLocalPath != null);
        }

        [Fact]
        public void ATicketIsApprovedAssignedAndAfterSigningCompletedOnTheBackEnd()
        {
            OpenTicket("Summit pass");

            _app.Device.Tap("Approve");
            // The back end reports the status as a number: 0 before any action (as the refusal
            // test shows), 1 after Approve, 3 after Assign and 4 after Complete.
            Assert.Equal(1, (int)BackEndTicket()["TicketStatus"]);

            var screen = _app.Device.Show();
            _app.Device.Type(Number(screen, "[First name]"), "Rita");
            _app.Device.Type(Number(screen, "[Last name]"), "Lopes");
            _app.Device.Type(Number(screen, "[Email]"), "rita@example.com");
            _app.Device.Tap("Assign");
            Assert.Equal(3, (int)BackEndTicket()["TicketStatus"]);
            Assert.Equal("rita@example.com", (string)BackEndTicket()["TicketOwner"]["Email"]);

            // Complete needs a signature, so one stroke is drawn first.
            Sign();
            _app.Device.Tap("Complete");

            Assert.Equal(4, (int)BackEndTicket()["TicketStatus"]);
            Assert.NotNull((string)BackEndTicket()["SignatureUri"]);
            Assert.Contains("Completed", _app.Device.Show());
            Assert.Empty(_app.Device.Crashes);
        }

        [Fact]
        public void AnAssignedTicketIsUnassignedOnTheBackEnd()
        {
            OpenTicket("Summit pass");
            _app.Device.Tap("Approve");
            var screen = _app.Device.Show();
            _app.Device.Type(Number(screen, "[First name]"), "Rita");
            _app.Device.Type(Number(screen, "[Email]"), "rita@example.com");
            _app.Device.Tap("Assign");

            _app.Device.Tap("Unassign");

            Assert.Equal(1, (int)BackEndTicket()["TicketStatus"]);
            // Unassigning takes the status back to 1, shown as Approved, and leaves TicketOwner as
            // JSON null rather than removing it.
            Assert.Equal(JTokenType.Null, BackEndTicket()["TicketOwner"].Type);
            Assert.Contains("Approved", _app.Device.Show());
        }

        [Fact]
        public void CompletingUnsignedIsRefused()
        {
            OpenTicket("Summit pass");
            _app.Device.Tap("Approve");

            var detail = (Core.ViewModels.TicketDetailViewModel)_app.Device.CurrentPage.BindingContext;
            // Without a signature the Complete button renders as disabled and its command refuses
            // to run, so the status stays at 1.
            Assert.Contains("(Complete)  [disabled]", _app.Device.Show());
            Assert.False(detail.CompleteCommand.CanExecute(null));
            Assert.Equal(1, (int)BackEndTicket()["TicketStatus"]);
        }

        [Fact]
        public void ARefusalOfTheBackEndIsShownAndTheTicketStaysAsItWas()
        {
            OpenTicket("Summit pass");

            _app.Device.Tap("Reject");

            // Reject without a reason is refused: the refusal's message is shown in the dialog,
            // and the ticket keeps status 0, shown as Issued.
            Assert.Equal("A reason is required.", _app.Device.Dialog.Message);
            Assert.Equal(0, (int)BackEndTicket()["TicketStatus"]);
            Assert.Contains("Issued", _app.Device.Show());
        }

        /// <summary>
        /// The cast throws InvalidCastException when the current page is not the wallet.
        /// </summary>
        private TicketWalletPageViewModel Wallet => (TicketWalletPageViewModel)_app.Device.CurrentPage.BindingContext;

        private string OpenWallet()
        {
            // Navigation runs inside Step, and the wallet page must be current before the screen
            // is read.
            _app.Device.Step(() => ViewModelLocator.Resolve<INavigationService>().NavigateToAsync<TicketWalletPageViewModel>());
            Assert.IsType<TicketWalletPage>(_app.Device.CurrentPage);
            return _app.Device.Show();
        }

        private void OpenTicket(string name)
        {
            // Tickets render as lines that begin with an asterisk; Number takes the first line
            // that contains this text.
            _app.Device.Tap(Number(OpenWallet(), "* Ticket | " + name).ToString());
            Assert.IsType<TicketDetailPage>(_app.Device.CurrentPage);
        }

        /// <summary>
        /// A stroke on the page's signature pad, as the finger draws it.
        /// </summary>
        private void Sign()
        {
            _app.Device.Execute("sign 1");
        }

        /// <summary>
        /// Read from the settings, so it is the reference that the registration stored.
        /// </summary>
        private static string AnnaReference() => Settings.GuestReference.ToString();

        private JObject BackEndTicket()
        {
            // .Result blocks on the request; Single fails unless exactly one guest has the code
            // and exactly one of its tickets has that reference.
            var guests = JArray.Parse(new HttpClient().GetStringAsync(_app.ApiUrl + "/store/Guests").Result);
            return (JObject)guests.Single(g => (string)g["UniqueCode"] == "ANNA01")["Tickets"].Single(t => (string)t["ExternalReference"] == "tk-anna-1");
        }

        private void Post(string path, JObject body)
        {
            var response = new HttpClient().PostAsync(_app.ApiUrl + path, new StringContent(body.ToString(), Encoding.UTF8, "application/json")).Result;
            // The reply's Success field must be true, or the test fails before anything is tapped.
            Assert.True((bool)JObject.Parse(response.Content.ReadAsStringAsync().Result)["Success"]);
        }

        private static string Documents(params string[] parts) => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), Path.Combine(parts));

        /// <summary>
        /// Reads the code in the image as a phone's scanner would.
        /// </summary>
        private static string Decode(ImageSource image)
        {
            using var stream = ((StreamImageSource)image).Stream(CancellationToken.None).Result;
            // The image must be a StreamImageSource; the bitmap is copied to BGRA so that its
            // bytes match the BGRA32 format the luminance source reads.
            using var bitmap = SKBitmap.Decode(stream).Copy(SKColorType.Bgra8888);
            var source = new ZXing.RGBLuminanceSource(bitmap.Bytes, bitmap.Width, bitmap.Height, ZXing.RGBLuminanceSource.BitmapFormat.BGRA32);
            // Decode returns null when no code is found, and the method then returns null.
            return new ZXing.BarcodeReaderGeneric().Decode(source)?.Text;
        }

        /// <summary>
        /// The number of the first shown line that contains the text.
        /// </summary>
        private static int Number(string screen, string text)
        {
            // Unlike the other tests' helpers, the text may appear anywhere in the line; First
            // throws if no line contains it.
            var line = screen.Split('\n').First(l => l.Contains(text));
            // The trimmed line is cut at its first dot, so "  12. * Ticket | Summit pass" gives
            // 12; a line without a leading number makes int.Parse throw.
            return int.Parse(line.Trim().Split('.')[0]);
        }
    }
}
