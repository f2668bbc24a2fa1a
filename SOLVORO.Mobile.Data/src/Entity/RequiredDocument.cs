/*
 * An older record of a document an event asks for, holding its type, a required flag, a rationale,
 * a sample link, the uploaded file's URI, local path, date and content type, and a visibility
 * flag. The Obsolete attribute makes any use of the class raise a build warning that points to
 * GuestDocument.
 */
using System;
using OA.Mobile.Framework.Data;
using SOLVORO.Mobile.Core.DataServices.DTO;
using System.ComponentModel.DataAnnotations;

namespace SOLVORO.Mobile.Data.Entity
{
    /// <summary>
    /// Use <see cref="GuestDocument"/> instead
    /// </summary>
    [System.Obsolete("Use GuestDocument instead.")]
	public class RequiredDocument : BaseEntity
	{
        /// <summary>
        /// The type comes from the EventDocumentType enum in the DTO namespace, not from the
        /// GuestTravelDocumentType that GuestDocument uses.
        /// </summary>
        public SOLVORO.Mobile.Core.DataServices.DTO.EventDocumentType Type { get; set; }
		public bool IsRequired { get; set; }
        /// <summary>
        /// Name is limited to 50 characters and UploadedFileUri to 500 by validation.
        /// </summary>
        [StringLength(50)]
        public string Name { get; set; }
		public string Rationale { get; set; }
		public string SampleDocumentUri { get; set; }
        [StringLength(500)]
        public string UploadedFileUri { get; set; }
		public string UploadedFilePath { get; set; }
		/// <summary>
		/// The nullable UploadDate is null when no upload time is stored.
		/// </summary>
		public DateTime? UploadDate { get; set; }
        public string ContentType { get; set; }
        public string EventDocumentExternalReferencce { get; set; }
        public bool IsVisibleByGuest { get; set; }
	}
}
