using System.IO;
using System.Windows.Input;
using MvvmHelpers;
using SOLVORO.Mobile.Data.Entity;
using Xamarin.Forms;

namespace SOLVORO.Mobile.Core.ViewModels.TicketWallet
{
    /// <summary>
    /// A ticket card in the wallet: its name, thumbnail, barcode, pass and saving its file.
    /// </summary>
    public class TicketItemViewModel : ObservableObject
    {
        private string _passLocalPath;

        public TicketItemViewModel(Ticket ticket, string documentsFolder, ImageSource barcode, ICommand saveTicketCommand)
        {
            Ticket = ticket;
            Barcode = barcode;
            SaveTicketCommand = saveTicketCommand;
            if (!string.IsNullOrEmpty(ticket.LocalThumbnailPath))
                Thumbnail = ImageSource.FromFile(Path.Combine(documentsFolder, ticket.LocalThumbnailPath));
        }

        public Ticket Ticket { get; }

        /// <summary>
        /// The ticket's name, else the name of its file.
        /// </summary>
        public string FileName => string.IsNullOrEmpty(Ticket.Name) ? Ticket.LocalFilePath : Ticket.Name;

        public string LocalFilePath => Ticket.LocalFilePath;

        public ImageSource Thumbnail { get; }

        /// <summary>
        /// The ticket's barcode data drawn as a code; null when the ticket shows none.
        /// </summary>
        public ImageSource Barcode { get; }

        public bool IsShowBarcode => Ticket.IsShowBarcode;

        /// <summary>
        /// The wallet pass file, when wallet passes are enabled and the ticket has one.
        /// </summary>
        public string PassLocalPath
        {
            get => _passLocalPath;
            set => SetProperty(ref _passLocalPath, value);
        }

        public ICommand SaveTicketCommand { get; }
    }
}
