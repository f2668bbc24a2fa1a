/*
 * Exercises a guest's documents pages through the test device. The list is opened through the
 * navigation service, the upload page is reached by tapping its button, and uploads are checked
 * against the back end's stored uploads. OpenUploadPage builds on OpenDocumentsPage. Photo writes
 * a small file into the harness's home folder for the picker to return.
 */
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using SOLVORO.Mobile.Core.Controls;
using SOLVORO.Mobile.Core.Pages;
using SOLVORO.Mobile.Core.Pages.Documents;
using SOLVORO.Mobile.Core.Services;
using SOLVORO.Mobile.Core.ViewModels;
using SOLVORO.Mobile.Core.ViewModels.Documents;
using SOLVORO.Mobile.Tests.Services;
using Xamarin.Forms;
using Xunit;
using CoreApp = SOLVORO.Mobile.Core.App;

namespace SOLVORO.Mobile.Tests.Documents
{
    /// <summary>
    /// The documents page of the sample guest Anna, opened as the home menu opens it: her documents
    /// listed, one opened, a photo uploaded, and the upload's refusals.
    /// </summary>
    public class DocumentsTests : ServiceTestBase
    {
        private string OpenDocumentsPage()
        {
            _app.Device.Step(() => Resolve<INavigationService>().NavigateToAsync<DocumentsViewModel>());
            Assert.IsType<DocumentsPage>(_app.Device.CurrentPage);
            return _app.Device.Show();
        }

        private void OpenUploadPage()
        {
            OpenDocumentsPage();
            // The list's upload button must lead to UploadMediaPage before any upload step is
            // tried.
            _app.Device.Tap("Upload a document");
            Assert.IsType<UploadMediaPage>(_app.Device.CurrentPage);
        }

        private string Photo()
        {
            var path = Path.Combine(_app.Home, "passport.png");
            // Seven bytes, which is the length the stored upload is checked against below.
            File.WriteAllBytes(path, new byte[] { 0x89, 0x50, 0x4E, 0x47, 1, 2, 3 });
            return path;
        }

        [Fact]
        public void TheGuestsDocumentsAreListedWithTheirTypeIcons()
        {
            var screen = OpenDocumentsPage();

            // Each list line is the file type's icon, then ' | ', then the document name in
            // capitals.
            Assert.Contains($"{FontAwesomeIcon.FAFilePdfO} | VISA-LETTER.PDF", screen);
            Assert.DoesNotContain("You have no documents yet.", screen);
            // The listed document also exists as a local file under the documents folder.
            Assert.True(File.Exists(Documents("documents", "visa-letter.pdf")));
            Assert.Empty(_app.Device.Crashes);
        }

        [Fact]
        public void OpeningADocumentOpensItsLocalFile()
        {
            OpenDocumentsPage();

            _app.Device.Tap("VISA-LETTER.PDF");

            // Opening shows as an 'open file:' line with the local path in the app's output. The
            // list's selection is cleared afterwards.
            Assert.Contains("open file: " + Documents("documents", "visa-letter.pdf"), _app.Output.ToString());
            Assert.Null(((DocumentsViewModel)_app.Device.CurrentPage.BindingContext).SelectedItem);
        }

        [Fact]
        public async Task APickedPhotoWithACaptionIsUploadedAndListed()
        {
            OpenUploadPage();
            _app.Device.Tap("Pick a file");
            _app.Device.Pick(Photo());
            // The caption editor's number is read from its '[Add a caption]' placeholder line, the
            // same way the message entry is found for the chat tests.
            var editor = _app.Device.Show().Split('\n').First(l => l.Contains("[Add a caption]")).Split('.')[0].Trim();
            _app.Device.Type(int.Parse(editor), "My passport");
            // A successful upload returns to the documents list. There the caption, in capitals,
            // is the new entry's name, shown with its own icon.
            _app.Device.Tap("Upload");

            var screen = _app.Device.Show();
            Assert.IsType<DocumentsPage>(_app.Device.CurrentPage);
            Assert.Contains("\uf1c5 | MY PASSPORT", screen);
            // Single requires exactly one stored upload. Its file name is the picked file's, not
            // the caption, and its length is the seven bytes Photo wrote.
            var saved = (await BackEndStore("Uploads")).Single();
            Assert.Equal("passport.png", (string)saved["FileName"]);
            Assert.Equal(7, (int)saved["Length"]);
        }

        [Fact]
        public void UploadingWithNothingPickedIsRefusedWithAMessage()
        {
            OpenUploadPage();

            // The command is run directly because nothing has been picked. The refusal comes as a
            // dialog, and the page stays.
            _app.Device.Step(() => ((UploadMediaViewModel)_app.Device.CurrentPage.BindingContext).UploadCommand.Execute(null));

            Assert.Equal("Pick a file to upload first.", _app.Device.Dialog.Message);
            Assert.IsType<UploadMediaPage>(_app.Device.CurrentPage);
        }

        [Fact]
        public async Task AnUploadTheBackEndDoesNotTakeStaysOnThePageWithAMessage()
        {
            OpenUploadPage();
            _app.Device.Tap("Pick a file");
            _app.Device.Pick(Photo());
            // Offline, the upload is refused with a dialog, and the empty Uploads store shows
            // nothing reached the back end.
            CoreApp.IsOnline = false;

            _app.Device.Tap("Upload");

            Assert.Equal("The file could not be uploaded. Please try again later.", _app.Device.Dialog.Message);
            Assert.IsType<UploadMediaPage>(_app.Device.CurrentPage);
            Assert.Empty(await BackEndStore("Uploads"));
        }
    }
}
