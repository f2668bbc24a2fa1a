/*
 * Checks that each repository keeps one event user's rows apart from another's. A repository is
 * built with an event-user id, stamps that id on the rows it saves, and returns only rows that
 * carry it, whether looked up by id, by external reference, by predicate or as the full list. Each
 * test runs on the fresh, migrated database that DataTestBase creates and later deletes. The last
 * test seeds two users' rows straight through the context, then checks that DeleteAllAsync for one
 * user removes that user and every row pointing at them, while the other user's rows stay.
 */
using System.Linq;
using System.Threading.Tasks;
using SOLVORO.Mobile.Data.Entity;
using SOLVORO.Mobile.Data.Repository;
using Xunit;

namespace SOLVORO.Mobile.Tests.Data
{
    public class RepositoryTests : DataTestBase
    {
        [Fact]
        public async Task RepositorySeesOnlyItsEventUsersRowsAndStampsNewOnes()
        {
            // Both repositories share one context and differ only in the event-user id they are
            // scoped to.
            var first = new MenuItemRepository(_context, 1);
            var second = new MenuItemRepository(_context, 2);
            var item = new MenuItem { Title = "Agenda", ExternalReference = "menu-1" };
            await first.SaveAsync(item);
            await second.SaveAsync(new MenuItem { Title = "Map", ExternalReference = "menu-2" });

            // The item was built without an EventUserId, so SaveAsync took it from the
            // repository's scope.
            Assert.Equal(1, item.EventUserId);
            Assert.Equal(new[] { "Agenda" }, (await first.GetAllAsync()).Select(a => a.Title));
            Assert.Null(await first.GetByExternalReferenceAsync("menu-2"));
            // The row with item.Id does exist, so null here shows that the id lookup is filtered
            // by event user as well as by key.
            Assert.Null(await second.GetByIdAsync(item.Id));
            Assert.Null(await second.FindAsync(a => a.Title == "Agenda"));

            // The contact lists' own GetAllAsync, which loads the contacts too, keeps the same scope.
            var lists = new ContactListRepository(_context, 1);
            await lists.SaveAsync(new ContactList { Name = "Hosts", ExternalReference = "cl-1" });
            await new ContactListRepository(_context, 2).SaveAsync(new ContactList { Name = "Drivers", ExternalReference = "cl-2" });
            // Two lists were saved under different users, and only user 1's "Hosts" comes back
            // from the loading GetAllAsync.
            Assert.Equal(new[] { "Hosts" }, (await lists.GetAllAsync()).Select(a => a.Name));
        }

        [Fact]
        public async Task UpdateEventUserIdRepointsTheRepository()
        {
            var repository = new NoteRepository(_context, 1);
            await repository.SaveAsync(new Note { Title = "first user" });

            // The note saved under user 1 is no longer listed after this, so the scope is applied
            // on each query rather than fixed when the repository is built.
            repository.UpdateEventUserId(2);
            var note = new Note { Title = "second user" };
            await repository.SaveAsync(note);

            Assert.Equal(2, note.EventUserId);
            Assert.Equal(new[] { "second user" }, (await repository.GetAllAsync()).Select(a => a.Title));
        }

        [Fact]
        public async Task DeleteAllAsyncRemovesOneEventUsersDataAndLeavesAnothers()
        {
            var users = new EventUserRepository(_context, 0);
            var gone = new EventUser { UniqueCode = "A" };
            var kept = new EventUser { UniqueCode = "B" };
            // The saves give both users their keys; gone.Id and kept.Id are read only after this.
            await users.SaveAsync(gone);
            await users.SaveAsync(kept);
            foreach (var user in new[] { gone, kept })
            {
                // Each user gets one row in each table, including a map's child locations and
                // layers, so the A or B suffix shows whose data survived.
                _context.AddRange(
                    new Activity { EventUserId = user.Id, Name = "Dinner " + user.UniqueCode },
                    new Note { EventUserId = user.Id, Title = "Note " + user.UniqueCode },
                    new Location { EventUserId = user.Id, Name = "Hall " + user.UniqueCode },
                    new LocationMap
                    {
                        EventUserId = user.Id,
                        Name = "Map " + user.UniqueCode,
                        Locations = new[] { new LocationMapLocation { EventUserId = user.Id, ExternalReference = "hall" } },
                        Layers = new[] { new LocationMapLayer { EventUserId = user.Id, Name = "Floor" } }
                    });
            }
            await _context.SaveChangesAsync();
            // Clearing the tracker means the delete and the queries below start with no seeded
            // entities held by the context.
            _context.ChangeTracker.Clear();

            Assert.True(await users.DeleteAllAsync(gone.Id));

            Assert.Equal(new[] { "B" }, _context.EventUsers.Select(a => a.UniqueCode));
            Assert.Equal(new[] { "Dinner B" }, _context.Activities.Select(a => a.Name));
            Assert.Equal(new[] { "Note B" }, _context.Notes.Select(a => a.Title));
            Assert.Equal(new[] { "Hall B" }, _context.Locations.Select(a => a.Name));
            Assert.Equal(new[] { "Map B" }, _context.LocationMaps.Select(a => a.Name));
            // The map's child rows have no name to compare, so they are checked by EventUserId,
            // where only kept.Id may remain.
            Assert.Equal(new[] { kept.Id }, _context.Set<LocationMapLocation>().Select(a => a.EventUserId));
            Assert.Equal(new[] { kept.Id }, _context.Set<LocationMapLayer>().Select(a => a.EventUserId));
        }
    }
}
