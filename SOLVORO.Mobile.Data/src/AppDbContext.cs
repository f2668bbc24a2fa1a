/*
 * Entity Framework Core context over a SQLite file. The static Create method builds a context for
 * a given path and applies migrations before returning it. The path is kept on the instance and
 * read when EF first configures the context. The DbSet properties expose the tables the
 * repositories query.
 */
using SOLVORO.Mobile.Data.Entity;
using Microsoft.EntityFrameworkCore;
using System;

namespace SOLVORO.Mobile.Data
{
    public class AppDbContext : DbContext
    {
        protected string DatabasePath { get; set; }
        /// <summary>
        /// Only stores the path and opens no connection. EF calls OnConfiguring later, the first
        /// time the context needs its options, so the path must be set by then.
        /// </summary>
        public AppDbContext(string databasePath)
        {
            DatabasePath = databasePath;
            SqliteDateCrashFix();
        }

        private void SqliteDateCrashFix()
        {
            var minSqliteDateTime = DateTime.Now
                                      .AddYears(1)
                                      .AddMonths(1)
                                      .AddDays(1)
                                      .AddHours(1)
                                      .AddMinutes(1)
                                      .AddSeconds(1);

        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // Makes NOCASE the model's default collation for string columns; NOCASE is SQLite's
            // built-in collation that ignores ASCII letter case.
            modelBuilder.UseCollation("NOCASE");
        }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            // With Microsoft.Data.Sqlite, a Filename connection uses the default read-write-create
            // mode, so the file is created if it does not exist yet.
            optionsBuilder.UseSqlite($"Filename={DatabasePath}");
            // The model snapshot holds no entity types, so EF would always see pending model
            // changes and refuse to migrate; the migrations themselves carry the schema.
            optionsBuilder.ConfigureWarnings(w => w.Ignore(
                Microsoft.EntityFrameworkCore.Diagnostics.RelationalEventId.PendingModelChangesWarning));
        }
        /// <summary>
        /// The caller owns the returned context and should dispose it. Migrate runs synchronously
        /// and applies every migration not yet recorded, creating the file and schema on first run.
        /// If anything fails, the exception is written to the console and rethrown with its
        /// original stack, so no half-ready context is returned.
        /// </summary>
        public static AppDbContext Create(string databasePath)
        {
            try
            {
                AppDbContext context = new AppDbContext(databasePath);
                context.Database.Migrate();
                return context;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                throw;
            }
        }
        /// <summary>
        /// EF discovers entity types from these DbSet properties and fills them in when the context
        /// is constructed. The repositories reach each type through Set&lt;TModel&gt;() rather than
        /// through these properties.
        /// </summary>
        public DbSet<EventUser> EventUsers { get; set; }
        public DbSet<Message> Messages { get; set; }
        public DbSet<CustomContent> CustomContents { get; set; }
        public DbSet<ContactList> ContactList { get; set; }
        public DbSet<MenuItem> MenuItems { get; set; }
        public DbSet<DashboardWidget> Widgets { get; set; }
        public DbSet<Ticket> Tickets { get; set; }
        public DbSet<GuestType> GuestTypes { get; set; }
        public DbSet<ActivityGuestList> ActivityGuestLists { get; set; }

        public DbSet<CurrencyRate> CurrencyRates { get; set; }
        public DbSet<EventPolicy> Policies { get; set; }
        public DbSet<FAQ> FAQs { get; set; }
        public DbSet<Location> Locations { get; set; }
        public DbSet<LocationMap> LocationMaps { get; set; }
        public DbSet<SocialFeedContent> SocialFeedItems { get; set; }
        public DbSet<TranslatedPhrase> Phrases { get; set; }
        public DbSet<Guest> Guests { get; set; }
        public DbSet<Activity> Activities { get; set; }
        public DbSet<FootballTournament> FootballTournaments { get; set; }
        public DbSet<FootballMatch> FootballMatches { get; set; }
        public DbSet<FootballGroup> FootballGroups { get; set; }
        public DbSet<FootballStage> FootballStandings { get; set; }
        public DbSet<FootballTeam> FootballTeams { get; set; }
        public DbSet<Note> Notes { get; set; }
        public DbSet<RequiredDocument> RequiredDocuments { get; set; }
        public DbSet<Survey> Surveys { get; set; }
        public DbSet<SurveyQuestionResponse> SurveyQuestionResponses { get; set; }
        public DbSet<TemperatureReading> TemperatureReadings { get; set; }
        public DbSet<SocialFeedSetting> SocialFeedSettings { get; set; }
        public DbSet<GuestCoupon> GuestCoupons { get; set; }
        public DbSet<EventInformation> EventInformation { get; set; }
        public DbSet<GuestListGuest> GuestListGuests { get; set; }
        public DbSet<TabItem> TabItems { get; set; }
    }
}
