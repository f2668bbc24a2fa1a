/*
 * A ticket as the server sends it: its number, seat, row and fixture, its barcode data and format,
 * an uploaded file, wallet and barcode flags, and its name and status.
 */
namespace SOLVORO.Mobile.Core.DataServices.DTO
{
    public class TicketDTO
    {
        public string ExternalReference { get; set; }

        public string TicketNumber { get; set; }

        public string SeatNumber { get; set; }

        public string Row { get; set; }

        public string FixtureNumber { get; set; }

        public string BarcodeData { get; set; }

        public string BarcodeFormat { get; set; }

        public string UploadedFileUri { get; set; }

        public bool IsAvailableInWallet { get; set; }

        public bool IsShowBarcode { get; set; }

        // The wallet's and the ticket detail's fields
        public string Name { get; set; }

        /// <summary>
        /// The status type is named with its full namespace from the data layer's entities.
        /// </summary>
        public SOLVORO.Mobile.Data.Entity.TicketStatus TicketStatus { get; set; }
    }
}
