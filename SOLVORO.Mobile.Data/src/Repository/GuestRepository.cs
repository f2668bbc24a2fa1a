/*
 * Reads and deletes guest data for the event user this repository was built with. The two lookups
 * by external reference differ in depth: GetByExternalReferenceAsync eager-loads the guest's
 * arrangements, documents, tickets, requirements and itineraries, while
 * GetIdByExternalReferenceAsync returns only the guest row. Each Delete method removes one child
 * record through the context's set for its type and saves at once, so it also commits any other
 * changes the same context is tracking.
 */
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SOLVORO.Mobile.Data.Entity;

namespace SOLVORO.Mobile.Data.Repository
{
    public class GuestRepository : BaseRepository<Entity.Guest>
    {
        public GuestRepository(AppDbContext context, int eventUserId) : base(context, eventUserId) { }

        /// <summary>
        /// Loads the current event user's guests with five child collections; guest documents,
        /// tickets, travel requirements and connected itineraries are not loaded here. When the
        /// user has no guests, the result is an empty list.
        /// </summary>
        public Task<List<Entity.Guest>> GetAllAsync()
        {
            return _dbSet
                .Include(a => a.TravelArrangements)
                .Include(a => a.AccommodationArrangements)
                .Include(a => a.Activities)
                .Include(a => a.RequiredDocuments)
                .Include(a => a.SpecialRequirements)
                .Where(a => a.EventUserId == _eventUserId)
                .ToListAsync();
        }

        public Task<Entity.Guest> GetByExternalReferenceAsync(string reference)
        {
            // ThenInclude continues from the Include just before it, so ConnectedItineraries is
            // included twice to load both its accommodation and its travel arrangements. The
            // result is null when no guest of this event user has the reference.
            return _dbSet
                .Include(a => a.TravelArrangements)
                .Include(a => a.AccommodationArrangements)
                .Include(a => a.Activities)
                .Include(a => a.RequiredDocuments)
                .Include(a => a.SpecialRequirements)
                .Include(a => a.GuestDocuments)
                .Include(a => a.Tickets)
                .Include(a => a.TravelRequirements)
                .Include(a => a.ConnectedItineraries)
                .ThenInclude(a => a.AccommodationArrangements)
                .Include(a => a.ConnectedItineraries)
                .ThenInclude(a => a.TravelArrangements)
                .Where(a => a.EventUserId == _eventUserId && a.ExternalReference == reference)
                .FirstOrDefaultAsync();
        }

        /// <summary>
        /// Uses the same filter as the full lookup but with no Include calls, so it runs a lighter
        /// query when only the guest's own columns are needed. The result is null when nothing
        /// matches.
        /// </summary>
        public Task<Entity.Guest> GetIdByExternalReferenceAsync(string reference)
        {
            return _dbSet
                .Where(a => a.ExternalReference == reference && a.EventUserId == _eventUserId)
                .FirstOrDefaultAsync();
        }

        public Task DeleteAccommodationArrangementAsync(Entity.AccommodationArrangement oldAccommodation)
        {
            Context.Set<AccommodationArrangement>().Remove(oldAccommodation);
            return Context.SaveChangesAsync();
        }

        public Task DeleteTravelArrangementAsync(Entity.TravelArrangement oldTravel)
        {
            Context.Set<TravelArrangement>().Remove(oldTravel);
            return Context.SaveChangesAsync();
        }

        public Task DeleteActivityAsync(Activity oldActivity)
        {
            Context.Set<Activity>().Remove(oldActivity);
            return Context.SaveChangesAsync();
        }

        public Task DeleteRequiredDocumentAsync(RequiredDocument oldDocument)
        {
            Context.Set<RequiredDocument>().Remove(oldDocument);
            return Context.SaveChangesAsync();
        }

        public Task DeleteSpecialRequirementAsync(SpecialRequirement oldRequirement)
        {
            Context.Set<SpecialRequirement>().Remove(oldRequirement);
            return Context.SaveChangesAsync();
        }

        public Task DeleteTravelRequirementAsync(TravelRequirement oldTravelRequirement)
        {
            Context.Set<TravelRequirement>().Remove(oldTravelRequirement);
            return Context.SaveChangesAsync();
        }
    }
}
