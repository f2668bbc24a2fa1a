/*
 * Declares listing all guest documents, only tickets, or everything except tickets, each with a
 * flag that selects remote data, plus lookup by reference. An image stream is sent to blob storage
 * for a string result, and a GuestDocumentDTO upload returns success.
 */
using SOLVORO.Mobile.Core.DataServices.DTO;
using SOLVORO.Mobile.Data.Entity;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace SOLVORO.Mobile.Core.DataServices.Interfaces
{
    public interface IGuestDocumentService : IBaseDataService
    {
        Task<IList<GuestDocument>> GetGuestDocumentsAsync(bool isRemote);

        Task<IList<GuestDocument>> GetTicketsAsync(bool isRemote);

        Task<IList<GuestDocument>> GetDocumentsExcludingTicketsAsync(bool isRemote);

        Task<string> UploadImageToBlobStorageAsync(Stream image, string fileName);

        Task<bool> UploadDocumentAsync(GuestDocumentDTO document);

        Task<GuestDocument> GetByReferenceAsync(string reference);
    }
}
