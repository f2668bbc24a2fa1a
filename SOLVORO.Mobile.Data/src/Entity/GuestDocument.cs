/*
 * A file attached to a guest, such as a ticket or a travel document. It holds the stored and
 * source file names, the uploaded URI, MIME type, size and upload date, optional barcode data with
 * its format, seat details (Match, Block, Row, Seat), flags for wallet and barcode display, and a
 * nullable GuestId link to Guest. Guest.GuestDocuments holds these, and RequiredDocument's
 * Obsolete attribute points callers here.
 */
using SOLVORO.Mobile.Core.DataServices.DTO;
using SOLVORO.Mobile.Data.Enums;
using OA.Mobile.Framework.Data;
using System;
using System.ComponentModel.DataAnnotations;

namespace SOLVORO.Mobile.Data.Entity
{
	public class GuestDocument : BaseEntity
	{
        /// <summary>
        /// Filename and UploadedFileUri are capped at 500 characters and MimeType at 50, and longer
        /// values fail validation.
        /// </summary>
        [StringLength(500)]
		public string Filename { get; set; }
        [StringLength(500)]
		public string UploadedFileUri { get; set; }
        [StringLength(50)]
        public string MimeType { get; set; }
		public string GroupName { get; set; }
		public string SourceFileName { get; set; }
        /// <summary>
        /// FileSize is an int, so it holds values only up to 2,147,483,647.
        /// </summary>
        public int FileSize { get; set; }
        public bool IsVisibleByGuest { get; set; }
        public SOLVORO.Mobile.Data.Enums.GuestTravelDocumentType DocumentType { get; set; }
        /// <summary>
        /// BarcodeData and BarcodeFormat are plain strings, and no format is checked here.
        /// </summary>
        public string BarcodeData { get; set; }
		public string BarcodeFormat { get; set; }
		public string LocalFilePath { get; set; }
	    public string LocalThumbnailPath { get; set; }
	    /// <summary>
	    /// UploadDate is not nullable, unlike the upload dates on RequiredDocument and
	    /// SpecialRequirement, so an unset value is DateTime.MinValue.
	    /// </summary>
	    public DateTime UploadDate { get; set; }
        public string Match { get; set; }
        public string Block { get; set; }
        public string Row { get; set; }
        public string Seat { get; set; }
        public bool IsAvailableInWallet { get; set; }
        public bool IsShowBarcode { get; set; }

        /// <summary>
        /// The nullable key lets a document be stored without a guest.
        /// </summary>
        public int? GuestId { get; set; }
        public Guest Guest { get; set; }

    }
}
