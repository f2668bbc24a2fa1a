using Microsoft.EntityFrameworkCore;

namespace SOLVORO.Mobile.Data.Entity
{
    /// <summary>
    /// A ticket always has an EventId, while GuestId and TicketCategoryId are nullable, so a ticket
    /// can exist before it is assigned or categorised.
    /// </summary>
    public class Ticket : BaseEntity
    {
        public Ticket() : base()
        {
        }

        public string TicketNumber { get; set; }
        public string SeatNumber { get; set; }
        public string Row { get; set; }
        public string Block { get; set; }
        public string FixtureNumber { get; set; }
        public TicketOwner TicketOwner { get; set; } // This is the one the ticket is assigned to
        /// <summary>
        /// TicketCategory holds a name as text next to the nullable TicketCategoryId, so the two
        /// can be filled independently.
        /// </summary>
        public string TicketCategory { get; set; }
        public int? TicketCategoryId { get; set; }
        public int EventId { get; set; }
        public Guest Guest { get; set; }
        public int? GuestId { get; set; }

        /// <summary>
        /// TicketStatus and IsPendingSend together track where the ticket is in the approval and
        /// send flow.
        /// </summary>
        public TicketStatus TicketStatus { get; set; }
        public bool IsPendingSend { get; set; }
        public string ApprovalReason { get; set; }

        // The values found in the barcode or QR code on the ticket
        public string BarcodeData { get; set; }
        /// <summary>
        /// BarcodeFormat says how BarcodeData is to be rendered, so the two should be set together.
        /// </summary>
        public string BarcodeFormat { get; set; }

        /// <summary>
        /// Indicates if the pass is available in the wallet
        /// </summary>
        public bool IsAvailableInWallet { get; set; }

        /// <summary>
        /// Indicates if the barcode should be shown to the fan or not
        /// </summary>
        public bool IsShowBarcode { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// The local paths are on-device file locations, while UploadedFileUri points to the
        /// uploaded copy.
        /// </summary>
        public string LocalFilePath { get; set; }
        public string LocalThumbnailPath { get; set; }
        public string UploadedFileUri { get; set; }
        public string PassLocalPath { get; set; }
    }
}
