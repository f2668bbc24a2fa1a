/*
 * Lets a guest pick a photo from the gallery, preview it, caption it and save it as one of their
 * documents. PickAsync fills SelectedMedia and the preview, and UploadAsync reads SelectedMedia,
 * so picking must come first. Uploading has two steps: the file goes to blob storage, and the
 * returned URI is saved in a document record. The page goes back only when both steps succeed;
 * otherwise an alert is shown and the selection stays for another try.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmHelpers.Commands;
using SOLVORO.Mobile.Core.DataServices.DTO;
using SOLVORO.Mobile.Core.DataServices.Interfaces;
using SOLVORO.Mobile.Core.Helpers;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace SOLVORO.Mobile.Core.ViewModels.Documents
{
    /// <summary>
    /// UploadMediaPage's view model: a photo picked from the gallery, previewed, captioned and
    /// uploaded as a document of the guest; then back to the documents.
    /// </summary>
    public class UploadMediaViewModel : ViewModelBase
    {
        private readonly IGuestDocumentService _guestDocumentService;
        private string _rationale;
        private string _caption;
        private ImageSource _previewImageSource;
        private FileResult _selectedMedia;

        public UploadMediaViewModel(IGuestDocumentService guestDocumentService)
        {
            _guestDocumentService = guestDocumentService;
            Rationale = Localised("UploadMediaPage_Rationale");
            PickCommand = new AsyncCommand(PickAsync);
            // Uploading is disabled while IsBusy is set, which covers both steps.
            UploadCommand = new AsyncCommand(UploadAsync, _ => !IsBusy);
        }

        public string Rationale
        {
            get => _rationale;
            set => SetProperty(ref _rationale, value);
        }

        /// <summary>
        /// The document's name in the list; the picked file's name when left empty.
        /// </summary>
        public string Caption
        {
            get => _caption;
            set => SetProperty(ref _caption, value);
        }

        public ImageSource PreviewImageSource
        {
            get => _previewImageSource;
            set => SetProperty(ref _previewImageSource, value);
        }

        public FileResult SelectedMedia
        {
            get => _selectedMedia;
            set => SetProperty(ref _selectedMedia, value);
        }

        public ICommand PickCommand { get; }

        public ICommand UploadCommand { get; }

        private async Task PickAsync()
        {
            // The picker returns null when the user cancels, and any earlier selection and preview
            // stay.
            var media = await MediaPicker.PickPhotoAsync();
            if (media == null)
                return;

            SelectedMedia = media;
            PreviewImageSource = ImageSource.FromFile(media.FullPath);
        }

        /// <summary>
        /// Uploads the picked file and saves it as a document; refused with a message when nothing
        /// is picked or the back end does not take it.
        /// </summary>
        private async Task UploadAsync()
        {
            // Uploading with nothing picked shows a message and sets nothing busy.
            if (SelectedMedia == null)
            {
                await DialogService.ShowAlertAsync(Localised("UploadMediaPage_NothingPicked"), Localised("UploadMediaPage_Title"), Localised("Common_OK"));
                return;
            }

            IsBusy = true;
            try
            {
                // A caption is trimmed, so "  Beach " is saved as "Beach"; a null or
                // whitespace-only caption falls back to the picked file's name.
                var document = new GuestDocumentDTO
                {
                    Filename = string.IsNullOrWhiteSpace(Caption) ? SelectedMedia.FileName : Caption.Trim(),
                    SourceFileName = SelectedMedia.FileName,
                    MimeType = SelectedMedia.ContentType,
                    IsActive = true,
                    IsVisibleByGuest = true,
                    UploadDate = DateTime.UtcNow
                };
                using (var stream = await SelectedMedia.OpenReadAsync())
                {
                    // The size is read from the stream before the stream is handed to the upload.
                    document.FileSize = (int)stream.Length;
                    document.UploadedFileUri = await _guestDocumentService.UploadImageToBlobStorageAsync(stream, SelectedMedia.FileName);
                }

                // A null URI means the blob upload failed, and the short-circuit then skips saving
                // the record; the record is saved only with a URI.
                if (document.UploadedFileUri == null || !await _guestDocumentService.UploadDocumentAsync(document))
                {
                    await DialogService.ShowAlertAsync(Localised("UploadMediaPage_Failed"), Localised("Common_Error"), Localised("Common_OK"));
                    // Returning keeps the guest on the page with the picked photo and caption.
                    return;
                }
            }
            catch (Exception ex)
            {
                // Any exception from either step gets the same alert as a refused upload.
                ex.TrackError();
                await DialogService.ShowAlertAsync(Localised("UploadMediaPage_Failed"), Localised("Common_Error"), Localised("Common_OK"));
                return;
            }
            finally
            {
                // The finally runs on every return above, so IsBusy is cleared before leaving or
                // staying.
                IsBusy = false;
            }

            // Only reached when the file and the record were both saved.
            await NavigationService.NavigateBackAsync();
        }

        private static string Localised(string key)
        {
            return LocalisationHelper.TryGetLocalisedTextForKey(key);
        }
    }
}
