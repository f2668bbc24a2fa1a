using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmHelpers.Commands;
using SOLVORO.Mobile.Core.DataServices.Interfaces;
using SOLVORO.Mobile.Core.Helpers;
using SOLVORO.Mobile.Core.ViewModels.Documents;
using SOLVORO.Mobile.Data.Entity;
using SOLVORO.Mobile.Data.Services;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace SOLVORO.Mobile.Core.ViewModels
{
    /// <summary>
    /// DocumentsPage's view model: the guest's documents (tickets aside), newest first; selecting
    /// one opens its file, and the upload tile leads to UploadMediaPage.
    /// </summary>
    public class DocumentsViewModel : ViewModelBase
    {
        private readonly IGuestDocumentService _guestDocumentService;
        private ObservableCollection<GuestDocument> _myDocuments;
        private GuestDocument _selectedItem;

        public DocumentsViewModel(IGuestDocumentService guestDocumentService)
        {
            _guestDocumentService = guestDocumentService;
            Title = LocalisationHelper.TryGetLocalisedTextForKey("DocumentsPage_Title");
            UploadDocumentCommand = new AsyncCommand(() => NavigationService.NavigateToAsync<UploadMediaViewModel>());
        }

        /// <summary>
        /// The documents; null when the guest has none, so the page shows its empty folder.
        /// </summary>
        public ObservableCollection<GuestDocument> MyDocuments
        {
            get => _myDocuments;
            set => SetProperty(ref _myDocuments, value);
        }

        /// <summary>
        /// The document tapped in the list: its file is opened and the selection cleared.
        /// </summary>
        public GuestDocument SelectedItem
        {
            get => _selectedItem;
            set
            {
                if (SetProperty(ref _selectedItem, value) && value != null)
                    Device.BeginInvokeOnMainThread(async () => await OpenDocumentAsync(value));
            }
        }

        public ICommand UploadDocumentCommand { get; }

        /// <summary>
        /// Reads the documents from the store, fetching them from the back end first when online.
        /// </summary>
        public async Task RefreshData()
        {
            IsBusy = true;
            try
            {
                var documents = await _guestDocumentService.GetDocumentsExcludingTicketsAsync(App.IsOnline);
                MyDocuments = documents.Any() ? new ObservableCollection<GuestDocument>(documents.OrderByDescending(a => a.UploadDate)) : null;
            }
            finally
            {
                IsBusy = false;
            }
        }

        private async Task OpenDocumentAsync(GuestDocument document)
        {
            try
            {
                var path = Path.Combine(DependencyService.Get<IPathService>().GetDocumentsPath(), "documents", document.LocalFilePath);
                await Launcher.OpenAsync(new OpenFileRequest { Title = document.Filename, File = new ReadOnlyFile(path) });
            }
            catch (Exception ex)
            {
                ex.TrackError();
                await DialogService.ShowAlertAsync(LocalisationHelper.TryGetLocalisedTextForKey("DocumentsPage_CannotOpen"),
                    LocalisationHelper.TryGetLocalisedTextForKey("Common_Error"), LocalisationHelper.TryGetLocalisedTextForKey("Common_OK"));
            }
            finally
            {
                SelectedItem = null;
            }
        }
    }
}
