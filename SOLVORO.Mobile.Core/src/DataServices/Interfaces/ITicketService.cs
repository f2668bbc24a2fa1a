/*
 * Declares ticket listing, where isRemote defaults to true, lookup by id or reference, adding a
 * ticket to a wallet for a guest, updating from a TicketUpdateDTO, listing guest types and
 * deleting a ticket.
 */
using SOLVORO.Mobile.Core.DataServices.DTO;
using SOLVORO.Mobile.Data.Entity;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SOLVORO.Mobile.Core.DataServices.Interfaces
{
    public interface ITicketService : IBaseDataService
    {
        Task<IList<Ticket>> GetAllTickets(bool isRemote = true);
        Task<Ticket> GetTicketById(int guideId);
        Task<Ticket> GetTicketByExternalReference(string ticketReference);
        Task<string> AddToWalletAsync(string ticketReference, string guestReference);
        Task<Ticket> UpdateTicket(TicketUpdateDTO updateDto);
        Task<IList<GuestType>> GetGuestTypes();
        Task<int> DeleteAsync(Ticket ticket);
    }
}
