/*
 * Lists the guest's tickets as TicketItemViewModel cards and drives their actions. RefreshData
 * loads tickets through the ticket service, may request missing wallet passes, then rebuilds
 * Tickets, with CreateItem drawing each barcode and wiring a save command for each ticket. Tapping
 * a card sets SelectedItem, which navigates to TicketDetailViewModel and then clears the
 * selection. AddToWalletAsync opens each card's pass file, and SaveTicketAsync copies a ticket
 * file after a storage permission check; failures in both are tracked and shown as a localised
 * alert.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using MvvmHelpers.Commands;
using SOLVORO.Mobile.Core.CustomPermissions.Interfaces;
using SOLVORO.Mobile.Core.DataServices.Interfaces;
using SOLVORO.Mobile.Core.Helpers;
using SOLVORO.Mobile.Core.Services.Interfaces;
using SOLVORO.Mobile.Data.Entity;
using SOLVORO.Mobile.Data.Services;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace SOLVORO.Mobile.Core.ViewModels.TicketWallet
{
    /// <summary>
    /// TicketWalletPage's view model: the guest's tickets from the store, refreshed from the back
    /// end; a ticket's barcode, thumbnail and wallet pass; saving its file; selecting one opens
    /// its detail.
    /// </summary>
    public class TicketWalletPageViewModel : ViewModelBase
    {
        private readonly ITicketService _ticketService;
        private ObservableCollection<TicketItemViewModel> _tickets;
        private TicketItemViewModel _selectedItem;

        public TicketWalletPageViewModel(ITicketService ticketService)
        {
            _ticketService = ticketService;
            Title = LocalisationHelper.TryGetLocalisedTextForKey("TicketWalletPage_Title");
            RefreshCommand = new AsyncCommand(RefreshData);
        }

        public ObservableCollection<TicketItemViewModel> Tickets
        {
            get => _tickets;
            set => SetProperty(ref _tickets, value);
        }

        /// <summary>
        /// The ticket tapped in the list: its detail opens and the selection is cleared.
        /// </summary>
        public TicketItemViewModel SelectedItem
        {
            get => _selectedItem;
            set
            {
                // SetProperty is true only when the value changes, and null is skipped, so the
                // reset to null in OpenTicketAsync does not navigate again; navigation is posted
                // to the main thread, so the setter returns first.
                if (SetProperty(ref _selectedItem, value) && value != null)
                    Device.BeginInvokeOnMainThread(async () => await OpenTicketAsync(value));
            }
        }

        /// <summary>
        /// Recomputed on each access; ticket LocalFilePath and LocalThumbnailPath values are
        /// relative to this folder.
        /// </summary>
        private static string DocumentsFolder => Path.Combine(DependencyService.Get<IPathService>().GetDocumentsPath(), "documents");

        /// <summary>
        /// Reads the tickets from the store, fetching them from the back end first when online;
        /// with wallet passes enabled, fetches the pass of each wallet ticket that lacks one.
        /// </summary>
        public async Task RefreshData()
        {
            IsBusy = true;
            try
            {
                // An exception here leaves RefreshData after finally clears IsBusy, and Tickets
                // keeps its previous collection.
                var tickets = await _ticketService.GetAllTickets(App.IsOnline);
                if (Settings.IsPasskitEnabled && App.IsOnline)
                {
                    // A null PassLocalPath becomes an empty path, which File.Exists reports as
                    // missing, so such tickets get a pass request too.
                    foreach (var ticket in tickets.Where(a => a.IsAvailableInWallet && !File.Exists(a.PassLocalPath ?? "")))
                    {
                        try
                        {
                            await _ticketService.AddToWalletAsync(ticket.ExternalReference, Settings.GuestReference.ToString());
                        }
                        catch (Exception ex)
                        {
                            // A failed pass is tracked and skipped, so the remaining tickets and
                            // the list rebuild still go ahead.
                            ex.TrackError();
                        }
                    }
                }

                // A new collection replaces the old one, and CreateItem runs for each ticket here,
                // so barcodes are drawn now.
                Tickets = new ObservableCollection<TicketItemViewModel>(tickets.Select(CreateItem));
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Hands the tickets' wallet passes to the device's wallet.
        /// </summary>
        public async Task AddToWalletAsync()
        {
            try
            {
                // Tickets is null before the first refresh, which gives an empty loop; only cards
                // with a pass path take part.
                foreach (var item in Tickets?.Where(a => !string.IsNullOrEmpty(a.PassLocalPath)) ?? Enumerable.Empty<TicketItemViewModel>())
                {
                    // The first failure ends the loop, so later passes are not opened and one
                    // alert follows.
                    await Launcher.OpenAsync(new OpenFileRequest(item.FileName, new ReadOnlyFile(item.PassLocalPath)));
                }
            }
            catch (Exception ex)
            {
                ex.TrackError();
                await ShowAlertAsync("TicketWalletPage_AddToWalletFailed");
            }
        }

        /// <summary>
        /// Copies the ticket's file into the documents folder, where the device's other apps find
        /// it, after asking for the storage permission.
        /// </summary>
        private async Task SaveTicketAsync(Ticket ticket)
        {
            try
            {
                // When the dependency service yields no BasePermission the pattern fails and the
                // copy goes ahead without asking; a denied request shows SaveNotAllowed and stops.
                if (DependencyService.Get<IStorageWritePermission>() is Permissions.BasePermission permission
                    && await permission.RequestAsync() != PermissionStatus.Granted)
                {
                    await ShowAlertAsync("TicketWalletPage_SaveNotAllowed");
                    return;
                }

                // Overwrite is true, so saving again replaces the earlier copy; a missing source
                // file lands in the catch.
                File.Copy(Path.Combine(DocumentsFolder, ticket.LocalFilePath), DependencyService.Get<IPathService>().GetLocalFilePath(ticket.LocalFilePath), true);
                await DialogService.ShowAlertAsync(string.Format(LocalisationHelper.TryGetLocalisedTextForKey("TicketWalletPage_Saved"), ticket.LocalFilePath),
                    LocalisationHelper.TryGetLocalisedTextForKey("TicketWalletPage_SaveTicket"), LocalisationHelper.TryGetLocalisedTextForKey("Common_OK"));
            }
            catch (Exception ex)
            {
                ex.TrackError();
                await ShowAlertAsync("TicketWalletPage_SaveFailed");
            }
        }

        private TicketItemViewModel CreateItem(Ticket ticket)
        {
            ImageSource barcode = null;
            if (ticket.IsShowBarcode && !string.IsNullOrEmpty(ticket.BarcodeData))
            {
                // The generated stream is read into a byte array and disposed; the image factory
                // opens a fresh MemoryStream over those bytes on each load, so the image can be
                // drawn again after disposal.
                using (var stream = DependencyService.Get<IBarcode>().GenerateBarcodeStream(ticket.BarcodeData))
                {
                    var image = StreamHelper.ReadFully(stream);
                    barcode = ImageSource.FromStream(() => new MemoryStream(image));
                }
            }

            return new TicketItemViewModel(ticket, DocumentsFolder, barcode, new AsyncCommand(() => SaveTicketAsync(ticket)))
            {
                // Kept null while wallet passes are disabled, so AddToWalletAsync skips the card.
                PassLocalPath = Settings.IsPasskitEnabled ? ticket.PassLocalPath : null
            };
        }

        private async Task OpenTicketAsync(TicketItemViewModel item)
        {
            try
            {
                await NavigationService.NavigateToAsync<TicketDetailViewModel>(item.Ticket.ExternalReference);
            }
            finally
            {
                // Cleared even if navigation fails, so tapping the same ticket again changes the
                // selection and reopens it.
                SelectedItem = null;
            }
        }

        private Task ShowAlertAsync(string messageKey)
        {
            return DialogService.ShowAlertAsync(LocalisationHelper.TryGetLocalisedTextForKey(messageKey),
                LocalisationHelper.TryGetLocalisedTextForKey("Common_Error"), LocalisationHelper.TryGetLocalisedTextForKey("Common_OK"));
        }
    }
}
