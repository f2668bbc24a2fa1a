using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using SOLVORO.Mobile.Core.DataServices.Base;
using SOLVORO.Mobile.Core.DataServices.DTO;
using SOLVORO.Mobile.Core.DataServices.Interfaces;
using SOLVORO.Mobile.Core.Helpers;
using SOLVORO.Mobile.Data.Entity;
using SOLVORO.Mobile.Data.Repository;
using SOLVORO.Mobile.Data.Services;
using Syncfusion.SfPdfViewer.XForms;
using Xamarin.Forms;

namespace SOLVORO.Mobile.Core.DataServices
{
    /// <summary>
    /// The guest's tickets: read from the store (the guest sync fills it), refreshed from the back
    /// end on request with their files and thumbnails in the documents folder's "documents"
    /// folder, their wallet passes, and the approval flow (approve, reject, assign, unassign,
    /// complete).
    /// </summary>
    public class TicketService : BaseDataService, ITicketService
    {
        private readonly IMapper _mapper;
        private readonly TicketRepository _repository;
        private readonly GuestRepository _guestRepository;
        private readonly GuestTypeRepository _guestTypeRepository;

        public TicketService(IRequestProvider requestProvider, IMapper mapper) : base(requestProvider)
        {
            _mapper = mapper;
            _repository = new TicketRepository(App.Database, Settings.LocalEventUserId);
            _guestRepository = new GuestRepository(App.Database, Settings.LocalEventUserId);
            _guestTypeRepository = new GuestTypeRepository(App.Database, Settings.LocalEventUserId);
        }

        /// <summary>
        /// The stored tickets; with isRemote (and online) the guest's tickets on the back end are
        /// fetched into the store first. A failed fetch is logged and the store is read anyway.
        /// </summary>
        public async Task<IList<Ticket>> GetAllTickets(bool isRemote = true)
        {
            if (isRemote && App.IsOnline && Settings.GuestReference != Guid.Empty)
            {
                try
                {
                    await FetchTicketsAsync();
                }
                catch (Exception ex)
                {
                    ex.TrackError();
                }
            }

            return await _repository.GetAllAsync();
        }

        public Task<Ticket> GetTicketById(int guideId)
        {
            return _repository.GetByIdAsync(guideId);
        }

        public Task<Ticket> GetTicketByExternalReference(string ticketReference)
        {
            return _repository.GetByExternalReferenceAsync(ticketReference);
        }

        /// <summary>
        /// Fetches the ticket's wallet pass for the guest into the documents folder, keeps its path
        /// on the stored ticket and returns it.
        /// </summary>
        public async Task<string> AddToWalletAsync(string ticketReference, string guestReference)
        {
            var localPath = await SaveWalletPassAsync("ticket/addtowallet",
                new TicketUpdateDTO { TicketExternalReference = ticketReference, GuestExternalReference = guestReference }, ticketReference);

            var ticket = await _repository.GetByExternalReferenceAsync(ticketReference);
            if (ticket != null)
            {
                ticket.PassLocalPath = localPath;
                await _repository.SaveAsync(ticket);
            }

            return localPath;
        }

        /// <summary>
        /// Sends the change to the back end and stores the ticket it returns. A change the back end
        /// refuses throws, with its reason as the message.
        /// </summary>
        public async Task<Ticket> UpdateTicket(TicketUpdateDTO updateDto)
        {
            updateDto.GuestExternalReference = Settings.GuestReference.ToString();
            var result = await _requestProvider.PostAsync<TicketUpdateDTO, ResultDTO<TicketDTO>>(
                GuestsUri("ticket/" + updateDto.Action.ToString().ToLowerInvariant()), updateDto);

            if (result == null || !result.Success)
            {
                throw new Exception(result?.Error);
            }

            var ticket = await _repository.GetByExternalReferenceAsync(updateDto.TicketExternalReference);
            if (ticket == null)
            {
                return _mapper.Map<Ticket>(result.Value);
            }

            _mapper.Map(result.Value, ticket);
            ticket.LastUpdatedDate = DateTime.UtcNow;
            await _repository.SaveAsync(ticket);
            return ticket;
        }

        public async Task<IList<GuestType>> GetGuestTypes()
        {
            return await _guestTypeRepository.GetAllAsync();
        }

        public Task<int> DeleteAsync(Ticket ticket)
        {
            return _repository.DeleteAsync(ticket);
        }

        /// <summary>
        /// Adds the guest's tickets the store lacks, refreshes the others (with their files and
        /// thumbnails) and removes those the back end no longer has.
        /// </summary>
        private async Task FetchTicketsAsync()
        {
            var ticketsFromServer = await _requestProvider.GetAsync<List<TicketDTO>>(GuestsUri($"ticket/getall/{Settings.GuestReference}"));
            var guest = await _guestRepository.GetIdByExternalReferenceAsync(Settings.GuestReference.ToString());
            var folder = Path.Combine(DependencyService.Get<IPathService>().GetDocumentsPath(), "documents");
            var tickets = await _repository.GetAllAsync();

            foreach (var ticketFromServer in ticketsFromServer)
            {
                var ticket = tickets.FirstOrDefault(a => a.ExternalReference == ticketFromServer.ExternalReference)
                    ?? new Ticket { CreatedDate = DateTime.UtcNow, Culture = Settings.LanguageCode, EventId = Settings.EventId, GuestId = guest?.Id };
                _mapper.Map(ticketFromServer, ticket);
                ticket.LastUpdatedDate = DateTime.UtcNow;

                if (!string.IsNullOrWhiteSpace(ticket.UploadedFileUri))
                {
                    ticket.LocalFilePath = ticket.UploadedFileUri.GetFileNameFromUrl();
                    var localFilePath = Path.Combine(folder, ticket.LocalFilePath);
                    await SaveRemoteFileToLocal(ticket.UploadedFileUri, localFilePath);
                    ticket.LocalThumbnailPath = await CreateThumbnailAsync(localFilePath) ?? ticket.LocalThumbnailPath;
                }

                await _repository.SaveAsync(ticket);
            }

            foreach (var removedTicket in tickets.Where(t => ticketsFromServer.All(a => a.ExternalReference != t.ExternalReference)))
            {
                await _repository.DeleteAsync(removedTicket);
            }
        }

        /// <summary>
        /// Renders the first page of the PDF beside it as a PNG and returns the PNG's file name;
        /// null when the file is missing or is not a PDF.
        /// </summary>
        private async Task<string> CreateThumbnailAsync(string pdfPath)
        {
            if (!File.Exists(pdfPath))
            {
                return null;
            }

            try
            {
                var pdfViewer = new SfPdfViewer();
                await using (var docStream = File.OpenRead(pdfPath))
                {
                    pdfViewer.LoadDocument(docStream);
                    var exportImageStream = await pdfViewer.ExportAsImageAsync(0, 0.5f);
                    pdfViewer.Unload();

                    if (exportImageStream == null)
                    {
                        return null;
                    }

                    var thumbnailPath = Path.ChangeExtension(pdfPath, ".png");
                    exportImageStream.Position = 0;
                    await SaveFileStream(thumbnailPath, exportImageStream);
                    await exportImageStream.DisposeAsync();
                    return Path.GetFileName(thumbnailPath);
                }
            }
            catch (Exception ex)
            {
                ex.TrackError();
                return null;
            }
        }
    }
}
