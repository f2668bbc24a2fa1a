/*
 * Reads and deletes EventUser rows through Entity Framework Core, on top of BaseRepository, which
 * provides _context, _dbSet and _eventUserId. The lookups by id, by external references or by
 * unique code all load EventDates eagerly and return null when nothing matches. DeleteAllAsync
 * marks every row keyed to one event user across many entity sets as deleted, then the user row
 * itself, and commits everything with one SaveChangesAsync. The two event-date helpers update a
 * date, or find one for the event user held in _eventUserId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using SOLVORO.Mobile.Data;
using SOLVORO.Mobile.Data.Entity;

namespace SOLVORO.Mobile.Data.Repository
{
    public class EventUserRepository : BaseRepository<EventUser>
    {
        /// <summary>
        /// Both the context and the event user id go to the base constructor. GetEventDateAsync
        /// uses _eventUserId to limit its search to one event user.
        /// </summary>
        public EventUserRepository(AppDbContext context, int eventUserId)
            : base(context, eventUserId)
        { }

        public Task<List<EventUser>> GetAllAsync()
        {
            // Returns the newest rows first by CreatedDate. An empty table gives an empty list,
            // not null.
            return _dbSet.OrderByDescending(a => a.CreatedDate).ToListAsync();
        }

        public Task<EventUser> GetByIdAsync(int id)
        {
            // Including EventDates means callers can read the dates without a second query.
            return _dbSet.Include(a => a.EventDates).FirstOrDefaultAsync(a => a.Id == id);
        }

        public async Task<EventUser> GetByEventExternalReferenceAsync(string eventExternalReference, string userReference, string guestExternalReference)
        {
            // All three references must be equal for a row to match. Combined with the
            // two-argument overload below, one user can have a row per guest reference under the
            // same event.
            return await _dbSet.Include(a => a.EventDates).FirstOrDefaultAsync(a => a.EventExternalReference == eventExternalReference && a.UserExternalReference == userReference && a.GuestExternalReference == guestExternalReference);
        }

        public async Task<EventUser> GetByEventExternalReferenceAsync(string eventExternalReference, string userReference)
        {
            // Without the guest reference, this can return any row for the event and user,
            // whatever its GuestExternalReference.
            return await _dbSet.Include(a => a.EventDates).FirstOrDefaultAsync(a => a.EventExternalReference == eventExternalReference && a.UserExternalReference == userReference);
        } 

        public async Task<bool>DeleteAllAsync(int id)
        {
            // Each Where is a deferred query. RemoveRange runs it, tracks the matching rows and
            // marks them Deleted. Nothing is sent to the database until SaveChangesAsync at the
            // end, and a set with no matches just adds no deletions.
            var activities = _context.Set<Activity>().Where(a => a.EventUserId == id);
            if (activities != null)
                _context.Set<Activity>().RemoveRange(activities);

            var documents = _context.Set<GuestDocument>().Where(a => a.EventUserId == id);
            if (documents != null)
                _context.Set<GuestDocument>().RemoveRange(documents);

            var notes = _context.Set<Note>().Where(a => a.EventUserId == id);
            if (notes != null)
                _context.Set<Note>().RemoveRange(notes);

            var socialFeed = _context.Set<SocialFeedContent>().Where(a => a.EventUserId == id);
            if (socialFeed != null)
                _context.Set<SocialFeedContent>().RemoveRange(socialFeed);

            var phrases = _context.Set<TranslatedPhrase>().Where(a => a.EventUserId == id);
            if (phrases != null)
                _context.Set<TranslatedPhrase>().RemoveRange(phrases);

            // This query runs twice: once in the loop below to find each map's locations, and
            // again at the RemoveRange that deletes the maps.
            var locationMap = _context.Set<LocationMap>().Where(a => a.EventUserId == id);

            if (locationMap != null)
            {
                foreach (LocationMap lm in locationMap)
                {
                    // Map locations are not keyed by EventUserId. They are found through each
                    // map's Id (their LocationMapId), so they must be collected while the maps
                    // still exist.
                    var locationMapLocations = _context.Set<LocationMapLocation>().Where(a => EF.Property<int?>(a, "LocationMapId") == lm.Id);
                    if (locationMapLocations != null)
                        _context.Set<LocationMapLocation>().RemoveRange(locationMapLocations);
                }
            }

            var locationMapLayers = _context.Set<LocationMapLayer>().Where(a => a.EventUserId == id);
            if (locationMapLayers != null)
                _context.Set<LocationMapLayer>().RemoveRange(locationMapLayers);

            var locations = _context.Set<Location>().Where(a => a.EventUserId == id);
            if (locations != null)
                _context.Set<Location>().RemoveRange(locations);

            // The maps are marked for deletion only after their locations, layers and the event
            // user's locations.
            if (locationMap != null)
                _context.Set<LocationMap>().RemoveRange(locationMap);

            var surveys = _context.Set<Survey>().Where(a => a.EventUserId == id);
            if (surveys != null)
                _context.Set<Survey>().RemoveRange(surveys);

            var faqs = _context.Set<FAQ>().Where(a => a.EventUserId == id);
            if (faqs != null)
                _context.Set<FAQ>().RemoveRange(faqs);

            var policies = _context.Set<EventPolicy>().Where(a => a.EventUserId == id);
            if (policies != null)
                _context.Set<EventPolicy>().RemoveRange(policies);

            var tickets = _context.Set<Ticket>().Where(a => a.EventUserId == id);
            if (tickets != null)
                _context.Set<Ticket>().RemoveRange(tickets);

            var dashboardWidgets = _context.Set<DashboardWidget>().Where(a => a.EventUserId == id);
            if (dashboardWidgets != null)
                _context.Set<DashboardWidget>().RemoveRange(dashboardWidgets);

            var menuItems = _context.Set<MenuItem>().Where(a => a.EventUserId == id);
            if (menuItems != null)
                _context.Set<MenuItem>().RemoveRange(menuItems);

            var contacts = _context.Set<Contact>().Where(a => a.EventUserId == id);
            if (contacts != null)
                _context.Set<Contact>().RemoveRange(contacts);

            var contactList = _context.Set<ContactList>().Where(a => a.EventUserId == id);
            if (contactList != null)
                _context.Set<ContactList>().RemoveRange(contactList);

            var contentSections = _context.Set<CustomContentSection>().Where(a => a.EventUserId == id);
            if (contentSections != null)
                _context.Set<CustomContentSection>().RemoveRange(contentSections);

            var contents = _context.Set<CustomContent>().Where(a => a.EventUserId == id);
            if (contents != null)
                _context.Set<CustomContent>().RemoveRange(contents);

            var messages = _context.Set<Message>().Where(a => a.EventUserId == id);
            if (messages != null)
                _context.Set<Message>().RemoveRange(messages);

            var travel = _context.Set<TravelArrangement>().Where(a => a.EventUserId == id);
            if (travel != null)
                _context.Set<TravelArrangement>().RemoveRange(travel);

            var accomodation = _context.Set<AccommodationArrangement>().Where(a => a.EventUserId == id);
            if (accomodation != null)
                _context.Set<AccommodationArrangement>().RemoveRange(accomodation);

            var requirements = _context.Set<SpecialRequirement>().Where(a => a.EventUserId == id);
            if (requirements != null)
                _context.Set<SpecialRequirement>().RemoveRange(requirements);

            var temps = _context.Set<TemperatureReading>().Where(a => a.EventUserId == id);
            if (temps != null)
                _context.Set<TemperatureReading>().RemoveRange(temps);

            var currency = _context.Set<CurrencyRate>().Where(a => a.EventUserId == id);
            if (currency != null)
                _context.Set<CurrencyRate>().RemoveRange(currency);

            var eventInformation = _context.Set<EventInformation>().Where(a => a.EventUserId == id);
            if (eventInformation != null)
                _context.Set<EventInformation>().RemoveRange(eventInformation);

            var guestCoupons = _context.Set<GuestCoupon>().Where(a => a.EventUserId == id);
            if (guestCoupons != null)
                _context.Set<GuestCoupon>().RemoveRange(guestCoupons);

            var activityGuestList = _context.Set<ActivityGuestList>().Where(a => a.EventUserId == id);
            if (activityGuestList != null)
                _context.Set<ActivityGuestList>().RemoveRange(activityGuestList);

            var guests = _context.Set<Guest>().Where(a => a.EventUserId == id);
            if (guests != null)
                _context.Set<Guest>().RemoveRange(guests);

            var eventDates = _context.Set<EventDate>().Where(a => a.EventUserId == id);
            if (eventDates != null)
                _context.Set<EventDate>().RemoveRange(eventDates);


            // This lookup is synchronous. If no EventUser has this id, the dependent rows above
            // are still deleted.
            var item = _context.Set<EventUser>().FirstOrDefault(a => a.Id == id);
            if (item != null)
                _context.Set<EventUser>().Remove(item);


            // Every deletion marked above is committed in this one call. When the provider
            // supports transactions, EF Core wraps the call in one, so a failure should leave none
            // of them applied.
            await _context.SaveChangesAsync();

            // The result is always true when the method returns. A failed save throws and never
            // reaches this line.
            return true;
        }



        public async Task<EventUser> GetByUniqueCodeAsync(string uniqueCode)
        {
            // Returns null if no row has this unique code.
            return await _dbSet.Include(a => a.EventDates).FirstOrDefaultAsync(a => a.UniqueCode == uniqueCode);
        }


        public async Task SaveEventDateAsync(EventDate eventDate)
        {
            // Update marks every property of the entity as modified and attaches it if it is
            // untracked. If its key is still unset, EF Core treats it as new and inserts it.
            _context.Set<EventDate>().Update(eventDate);
            await _context.SaveChangesAsync();
        }

        public async Task<EventDate> GetEventDateAsync(DateTime startDate)
        {
            // StartDate has to equal startDate exactly, time of day included. Only dates belonging
            // to _eventUserId are searched, and the result is null if none match.
            var item = await _context.Set<EventDate>().FirstOrDefaultAsync(a => a.EventUserId == _eventUserId && a.StartDate == startDate);
            return item;
        }
    }
}
