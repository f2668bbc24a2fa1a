/*
 * Describes a guest's document: the uploaded file, its barcode and seat details, and whether it is
 * shown or offered for the wallet.
 */
using System;
using SOLVORO.Mobile.Data.Enums;

namespace SOLVORO.Mobile.Core.DataServices.DTO
{
    public class GuestDocumentDTO
    {
        public string ExternalReference { get; set; }

        public bool IsActive { get; set; }

        public DateTime? LastUpdatedDate { get; set; }

        public string Filename { get; set; }

        /// <summary>
        /// The remote address of the file. Filename and SourceFileName are separate values from it.
        /// </summary>
        public string UploadedFileUri { get; set; }

        public string MimeType { get; set; }

        public string GroupName { get; set; }

        public string SourceFileName { get; set; }

        /// <summary>
        /// An int, so it cannot exceed int.MaxValue.
        /// </summary>
        public int FileSize { get; set; }

        public bool IsVisibleByGuest { get; set; }

        public GuestTravelDocumentType DocumentType { get; set; }

        /// <summary>
        /// The barcode content and its format are both free strings.
        /// </summary>
        public string BarcodeData { get; set; }

        public string BarcodeFormat { get; set; }

        /// <summary>
        /// Non-nullable, unlike LastUpdatedDate, so a missing value stays DateTime.MinValue.
        /// </summary>
        public DateTime UploadDate { get; set; }

        /// <summary>
        /// Match, Block, Row and Seat are plain strings, so values such as "12A" fit.
        /// </summary>
        public string Match { get; set; }

        public string Block { get; set; }

        public string Row { get; set; }

        public string Seat { get; set; }

        /// <summary>
        /// These two flags are independent of each other and of IsVisibleByGuest.
        /// </summary>
        public bool IsAvailableInWallet { get; set; }

        public bool IsShowBarcode { get; set; }

        /// <summary>
        /// The guest a new document is saved for (guestdocument/save).
        /// </summary>
        public string GuestExternalReference { get; set; }
    }
}
