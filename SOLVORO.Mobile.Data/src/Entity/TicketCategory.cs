/*
 * Entity naming a ticket category that belongs to one event by id.
 */
using Microsoft.EntityFrameworkCore;

namespace SOLVORO.Mobile.Data.Entity
{
    public class TicketCategory : BaseEntity
    {
        public string Name { get; set; }
        // Events
        public int EventId { get; set; }
    }
}
