using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using AutoMapper;
using SOLVORO.Mobile.Core.DataServices.Base;
using SOLVORO.Mobile.Core.DataServices.DTO;
using SOLVORO.Mobile.Core.DataServices.Interfaces;
using SOLVORO.Mobile.Core.Helpers;
using SOLVORO.Mobile.Data.Entity;
using SOLVORO.Mobile.Data.Repository;
using SOLVORO.Mobile.Data.Services;
using Xamarin.Forms;

namespace SOLVORO.Mobile.Core.DataServices
{
    /// <summary>
    /// The guest's documents: read from the store, refreshed from the back end on request (files
    /// downloaded into the documents folder's "documents" folder), and uploaded. A document with
    /// barcode data is a ticket.
    /// </summary>
    public class GuestDocumentService : BaseDataService, IGuestDocumentService
    {
        private readonly GuestDocumentRepository _repository;
        private readonly GuestRepository _guestRepository;
        private readonly IMapper _mapper;

        public GuestDocumentService(IRequestProvider requestProvider, IMapper mapper) : base(requestProvider)
        {
            _mapper = mapper;
            _repository = new GuestDocumentRepository(App.Database, Settings.LocalEventUserId);
            _guestRepository = new GuestRepository(App.Database, Settings.LocalEventUserId);
        }

        /// <summary>
        /// The stored documents; with isRemote (and online) the guest's documents on the back end
        /// are fetched into the store first. A failed fetch is logged and the store is read anyway.
        /// </summary>
        public async Task<IList<GuestDocument>> GetGuestDocumentsAsync(bool isRemote)
        {
            if (isRemote && App.IsOnline && Settings.GuestReference != Guid.Empty)
            {
                try
                {
                    await FetchDocumentsAsync();
                }
                catch (Exception ex)
                {
                    ex.TrackError();
                }
            }

            return await _repository.GetAllAsync();
        }

        public async Task<IList<GuestDocument>> GetTicketsAsync(bool isRemote)
        {
            return (await GetGuestDocumentsAsync(isRemote)).Where(IsTicket).ToList();
        }

        public async Task<IList<GuestDocument>> GetDocumentsExcludingTicketsAsync(bool isRemote)
        {
            return (await GetGuestDocumentsAsync(isRemote)).Where(a => !IsTicket(a)).ToList();
        }

        /// <summary>
        /// Uploads the file and returns its URL on the back end; null when offline or refused.
        /// </summary>
        public async Task<string> UploadImageToBlobStorageAsync(Stream image, string fileName)
        {
            if (!App.IsOnline)
                return null;

            var fileContent = new StreamContent(image);
            fileContent.Headers.ContentDisposition = new ContentDispositionHeaderValue("form-data") { Name = "file", FileName = fileName };

            using (var formData = new MultipartFormDataContent())
            {
                formData.Add(fileContent);
                var result = await _requestProvider.PostAsync<ResultDTO<string>>(GuestsUri("guestdocument/uploadfile"), formData);
                return result != null && result.Success ? result.Value : null;
            }
        }

        /// <summary>
        /// Saves an uploaded file as a document of the current guest.
        /// </summary>
        public async Task<bool> UploadDocumentAsync(GuestDocumentDTO document)
        {
            if (!App.IsOnline)
                return false;

            document.GuestExternalReference = Settings.GuestReference.ToString();
            var result = await _requestProvider.PostAsync<GuestDocumentDTO, ResultDTO<string>>(GuestsUri("guestdocument/save"), document);
            return result != null && result.Success;
        }

        public Task<GuestDocument> GetByReferenceAsync(string reference)
        {
            return _repository.GetByExternalReferenceAsync(reference);
        }

        /// <summary>
        /// Adds the guest's active documents the store lacks and refreshes the newer ones, with
        /// their files.
        /// </summary>
        private async Task FetchDocumentsAsync()
        {
            var documentsFromServer = await _requestProvider.GetAsync<List<GuestDocumentDTO>>(GuestsUri($"guestdocument/getall/{Settings.GuestReference}"));
            var guest = await _guestRepository.GetIdByExternalReferenceAsync(Settings.GuestReference.ToString());
            var folder = Path.Combine(DependencyService.Get<IPathService>().GetDocumentsPath(), "documents");

            foreach (var documentFromServer in documentsFromServer.Where(a => a.IsActive))
            {
                var document = await _repository.GetByExternalReferenceAsync(documentFromServer.ExternalReference);
                if (document != null && !(documentFromServer.LastUpdatedDate > document.LastUpdatedDate))
                    continue;

                document = _mapper.Map(documentFromServer, document ?? new GuestDocument { CreatedDate = DateTime.UtcNow, Culture = Settings.LanguageCode, GuestId = guest?.Id });
                document.LocalFilePath = document.UploadedFileUri.GetFileNameFromUrl();
                await SaveRemoteFileToLocal(document.UploadedFileUri, Path.Combine(folder, document.LocalFilePath));
                await _repository.SaveAsync(document);
            }
        }

        private static bool IsTicket(GuestDocument document)
        {
            return !string.IsNullOrEmpty(document.BarcodeData);
        }
    }
}
