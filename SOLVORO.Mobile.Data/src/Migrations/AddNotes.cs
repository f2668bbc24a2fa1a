/*
 * Adds a Notes table to the app's SQLite database through Entity Framework Core migrations, and
 * records the whole entity model as it stands once that table exists. Up creates the table with an
 * autoincrementing integer key, and Down drops it again. BuildTargetModel builds the model
 * description through a ModelBuilder. That description first declares each entity's properties,
 * key, indexes and table name, then in a second pass over the same entity names wires one-to-many
 * relationships, each through a nullable key column. The Note entity near the end of the model
 * mirrors the table that Up creates, matching it column for column.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace SOLVORO.Mobile.Data.Migrations
{
    /// <summary>
    /// Binds this migration to AppDbContext, so EF Core applies it only for that context. The
    /// Migration id is what EF Core writes to its migrations history table once the migration has
    /// run, and it orders this migration among the context's other migrations.
    /// </summary>
    [DbContext(typeof(AppDbContext))]
    [Migration("20190214154944_AddNotes")]
    public class AddNotes : Migration
    {
        /// <summary>
        /// Notes is the only table created here, and no existing table is altered, so rows already
        /// stored elsewhere are left as they are.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The Sqlite:Autoincrement annotation makes Id an AUTOINCREMENT key, so SQLite does
            // not reuse the ids of deleted rows. For example, if notes 1, 2 and 3 exist and note 3
            // is deleted, the next insert gets 4 rather than 3. Value-type columns are NOT NULL
            // except DeleteDate. Title's 500 limit is recorded, but SQLite does not enforce
            // declared text lengths. EventUserId is a plain integer: PK_Notes is the only
            // constraint added, so no foreign key ties it to another table.
            migrationBuilder.CreateTable(
                name: "Notes",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    CreatedDate = table.Column<DateTime>(nullable: false),
                    ExternalReference = table.Column<string>(nullable: true),
                    LastUpdatedDate = table.Column<DateTime>(nullable: false),
                    Culture = table.Column<string>(nullable: true),
                    EventUserId = table.Column<int>(nullable: false),
                    Title = table.Column<string>(maxLength: 500, nullable: true),
                    Body = table.Column<string>(nullable: true),
                    Location = table.Column<string>(nullable: true),
                    DeleteDate = table.Column<DateTime>(nullable: true)
                },
                constraints: table => table.PrimaryKey("PK_Notes", x => x.Id));
        }

        /// <summary>
        /// Runs when the database is migrated back to a point before this migration, and undoes
        /// exactly what Up created.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table discards every stored note with it; nothing is copied elsewhere
            // first.
            migrationBuilder.DropTable("Notes");
        }

        /// <summary>
        /// Describes the complete model after this migration, not just the Notes change, and EF
        /// Core exposes it as the migration's TargetModel. It only builds metadata through the
        /// ModelBuilder and issues no SQL of its own.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            modelBuilder
                .HasAnnotation("ProductVersion", "2.2.1-servicing-10028");

            // Entities are named by full type-name strings, so this description does not bind to
            // the entity classes as they currently compile. AccommodationArrangement belongs to at
            // most one Guest through the nullable GuestId, which is wired in the relationship pass
            // further down.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.AccommodationArrangement", b =>
                {
                    // Every entity in this model has an int Id marked ValueGeneratedOnAdd and used
                    // as its key, so the database rather than the app assigns the value when a row
                    // is inserted.
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int>("AccommodationType");

                    b.Property<DateTime>("ArrivalTime");

                    b.Property<string>("BookingReference");

                    // CreatedDate and LastUpdatedDate are non-nullable DateTime columns here and
                    // in every other entity, and Culture and ExternalReference are nullable
                    // strings in all of them.
                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<DateTime>("DepartureTime");

                    // EventUserId is a non-nullable int on every entity, and no relationship in
                    // this model uses it, so it behaves as an ordinary column everywhere.
                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<string>("Group");

                    // Because GuestId is int?, an arrangement can be stored with no guest at all;
                    // null simply leaves it unattached.
                    b.Property<int?>("GuestId");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.Property<string>("LoyaltyScheme");

                    b.Property<string>("LoyaltySchemeIdentifier");

                    b.Property<string>("Name");

                    b.Property<string>("TotalCost");

                    b.HasKey("Id");

                    // Each column used as a foreign key in the relationship pass gets an index,
                    // and this one serves lookups of a guest's accommodation rows.
                    b.HasIndex("GuestId");

                    // ToTable fixes the physical table name. Here it equals the entity name, while
                    // several entities below map to plural or differently named tables.
                    b.ToTable("AccommodationArrangement");
                });

            // Activity is a dependent of Guest through GuestId. It is also the principal that
            // ActivityGuestList points to, through that entity's ActivtyId column.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.Activity", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int>("ActivityTimeType");

                    b.Property<int>("ActivityType");

                    b.Property<int>("Capacity");

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<string>("Description");

                    b.Property<DateTime>("EndDate");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<string>("ExternalSystemReference");

                    b.Property<int?>("GuestId");

                    b.Property<string>("HostName");

                    // IsHost, IsPublic and IsRestrictedCapacity are non-nullable bools. Capacity
                    // is a separate int, and no rule in the model links the two.
                    b.Property<bool>("IsHost");

                    b.Property<bool>("IsPublic");

                    b.Property<bool>("IsRestrictedCapacity");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.Property<string>("Location");

                    b.Property<string>("LocationExternalReference");

                    b.Property<string>("Name");

                    b.Property<DateTime>("StartDate");

                    b.HasKey("Id");

                    b.HasIndex("GuestId");

                    // Activity rows live in the Activities table, so raw SQL must use that name
                    // rather than the entity name.
                    b.ToTable("Activities");
                });

            // The key column ActivtyId and the navigation Activty in the relationship pass are
            // used exactly as spelled throughout this model, and the index below is declared on
            // that same name.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.ActivityGuestList", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int?>("ActivtyId");

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.HasKey("Id");

                    b.HasIndex("ActivtyId");

                    b.ToTable("ActivityGuestLists");
                });

            // ActivityGuestListItem rows belong to a guest list through the nullable
            // ActivityGuestListId. They hold the guest's names inline rather than referencing the
            // Guest entity.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.ActivityGuestListItem", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int?>("ActivityGuestListId");

                    // CheckedIn is nullable, so a row without a check-in time stores null here
                    // instead of a default date.
                    b.Property<DateTime?>("CheckedIn");

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<string>("FirstName");

                    b.Property<string>("GuestEventExternalReference");

                    b.Property<string>("GuestExternalReference");

                    // IsPendingSend is a non-nullable bool. Ticket has an identically named
                    // column, and nothing in the model connects the two.
                    b.Property<bool>("IsPendingSend");

                    b.Property<string>("LastName");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.Property<string>("Title");

                    b.HasKey("Id");

                    b.HasIndex("ActivityGuestListId");

                    b.ToTable("ActivityGuestListItem");
                });

            // Contact rows attach to a ContactList through the nullable ContactListId, and appear
            // in that list's Contacts collection.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.Contact", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Company");

                    b.Property<int?>("ContactListId");

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<string>("EmailAddress");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<string>("JobRole");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.Property<string>("Name");

                    b.Property<string>("Number");

                    b.HasKey("Id");

                    b.HasIndex("ContactListId");

                    b.ToTable("Contact");
                });

            // ContactList and CustomContent declare the same set of columns, including Name capped
            // at 255, PermisssionId and a nullable PublishDate, yet they map to separate tables
            // with no link between them.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.ContactList", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventId");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<DateTime>("LastUpdatedDate");

                    // The 255 limit is part of the model only. SQLite stores longer text in the
                    // column without complaint.
                    b.Property<string>("Name")
                        .HasMaxLength(255);

                    // PermisssionId is a plain non-nullable int; no index or relationship refers
                    // to it.
                    b.Property<int>("PermisssionId");

                    // PublishDate is nullable, so an unpublished list can be stored with null
                    // here, while CreatedDate always holds a value.
                    b.Property<DateTime?>("PublishDate");

                    b.Property<string>("Version");

                    b.HasKey("Id");

                    b.ToTable("ContactList");
                });

            // CurrencyRate stands alone, with no relationships. Each row pairs a BaseCurrency and
            // a Symbol string with a decimal Rate in the CurrencyRates table.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.CurrencyRate", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("BaseCurrency");

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.Property<decimal>("Rate");

                    b.Property<string>("Symbol");

                    b.HasKey("Id");

                    b.ToTable("CurrencyRates");
                });

            // CustomContent is the principal of CustomContentSection, and its sections are reached
            // through the Sections collection configured in the relationship pass.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.CustomContent", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventId");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.Property<string>("Name")
                        .HasMaxLength(255);

                    b.Property<int>("PermisssionId");

                    b.Property<DateTime?>("PublishDate");

                    b.Property<string>("Version");

                    b.HasKey("Id");

                    b.ToTable("CustomContents");
                });

            // Sections attach to a CustomContent through the nullable, indexed CustomContentId.
            // Order is a non-nullable int per section, and remote URLs sit beside separate local
            // path columns.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.CustomContentSection", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int>("ContentType");

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int?>("CustomContentId");

                    b.Property<string>("Description");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<string>("ImageUrl");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.Property<string>("LocalContentPath");

                    b.Property<string>("LocalImagePath");

                    b.Property<string>("Name");

                    b.Property<int>("Order");

                    b.Property<string>("UploadedFileUrl");

                    b.HasKey("Id");

                    b.HasIndex("CustomContentId");

                    b.ToTable("CustomContentSection");
                });

            // EventPolicy maps to the Policies table. Its Name is capped at 50, a smaller limit
            // than the 255 used on other Name columns.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.EventPolicy", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventId");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.Property<string>("Name")
                        .HasMaxLength(50);

                    b.Property<int>("PolicyType");

                    b.Property<string>("Text");

                    b.HasKey("Id");

                    b.ToTable("Policies");
                });

            // EventUser has its own Id and, like every other entity, also an EventUserId column.
            // No relationship in this model links other entities' EventUserId to EventUsers.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.EventUser", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<string>("EventExternalReference");

                    b.Property<string>("EventName");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.Property<string>("SubscriptionExternalReference");

                    b.Property<string>("UniqueCode");

                    b.Property<string>("UserExternalReference");

                    b.Property<string>("Username");

                    b.HasKey("Id");

                    b.ToTable("EventUsers");
                });

            // FAQ rows in the FAQs table carry a non-nullable int Order alongside Question and
            // Answer text, and have no relationships.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FAQ", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Answer");

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.Property<int>("Order");

                    b.Property<string>("Question");

                    b.HasKey("Id");

                    b.ToTable("FAQs");
                });

            // FootballGroup belongs to a tournament through the Groups collection, is the
            // principal of standings through its Standings collection, and is referenced by
            // FootballMatch through the Group navigation.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballGroup", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventUserId");

                    // ExternalId is a non-nullable int kept separately from the string
                    // ExternalReference; the football entities each carry both.
                    b.Property<int>("ExternalId");

                    b.Property<string>("ExternalReference");

                    b.Property<int?>("FootballTournamentId");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.Property<string>("Name");

                    b.Property<int>("Order");

                    b.HasKey("Id");

                    b.HasIndex("FootballTournamentId");

                    b.ToTable("FootballGroups");
                });

            // FootballMatch is the most connected dependent, with six nullable, indexed foreign
            // key columns that point to its tournament, group, two teams, stadium and stage.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballMatch", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    // CurrentMinute is nullable, so a match row can carry no minute at all, while
                    // HomeScore and VisitorScore are non-nullable and always hold a number.
                    b.Property<int?>("CurrentMinute");

                    b.Property<int>("EventUserId");

                    b.Property<int>("ExternalId");

                    b.Property<string>("ExternalReference");

                    b.Property<string>("ExtraTimeScore");

                    b.Property<int?>("FootballTournamentId");

                    b.Property<string>("FullTimeScore");

                    b.Property<int?>("GroupId");

                    b.Property<string>("HalfTimeScore");

                    // Penalty scores are int? while the regular scores are int. A match with no
                    // shootout can therefore store null here, and a 2–1 result still stores 2 and
                    // 1 in HomeScore and VisitorScore.
                    b.Property<int?>("HomePenaltyScore");

                    b.Property<int>("HomeScore");

                    b.Property<string>("HomeTeamFormation");

                    b.Property<int?>("HomeTeamId");

                    b.Property<bool>("IsLive");

                    b.Property<DateTime>("KickoffDate");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.Property<string>("Name");

                    b.Property<int?>("StadiumId");

                    b.Property<int?>("StageId");

                    b.Property<int?>("VisitorPenaltyScore");

                    b.Property<int>("VisitorScore");

                    b.Property<string>("VisitorTeamFormation");

                    b.Property<int?>("VisitorTeamId");

                    b.HasKey("Id");

                    // There is one index per foreign key column. HomeTeamId and VisitorTeamId each
                    // get their own index even though both point to FootballTeam.
                    b.HasIndex("FootballTournamentId");

                    b.HasIndex("GroupId");

                    b.HasIndex("HomeTeamId");

                    b.HasIndex("StadiumId");

                    b.HasIndex("StageId");

                    b.HasIndex("VisitorTeamId");

                    b.ToTable("FootballMatches");
                });

            // Match events belong to a FootballMatch through the nullable FootballMatchId and
            // appear in its Events collection.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballMatchEvent", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    // ExternalTeamId is an ordinary int with no relationship to FootballTeam,
                    // unlike the TeamId column on FootballMatchLineup.
                    b.Property<int>("ExternalTeamId");

                    // Minute and ExtraMinute are stored as two separate non-nullable ints rather
                    // than one combined value.
                    b.Property<int>("ExtraMinute");

                    b.Property<int?>("FootballMatchId");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.Property<int>("Minute");

                    b.Property<string>("Name");

                    b.Property<string>("PlayerName");

                    b.Property<int>("Type");

                    b.HasKey("Id");

                    b.HasIndex("FootballMatchId");

                    b.ToTable("FootballMatchEvent");
                });

            // A lineup row has two relationships: to its match through FootballMatchId and to a
            // team through TeamId, both nullable and indexed.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballMatchLineup", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<int>("ExternalTeamId");

                    b.Property<int?>("FootballMatchId");

                    b.Property<int>("FormationPosition");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.Property<string>("PlayerName");

                    b.Property<int>("PlayerNumber");

                    b.Property<string>("Position");

                    b.Property<int?>("TeamId");

                    b.HasKey("Id");

                    b.HasIndex("FootballMatchId");

                    b.HasIndex("TeamId");

                    b.ToTable("FootballMatchLineup");
                });

            // FootballStadium has no foreign keys of its own. FootballMatch points to it through
            // the Stadium navigation, and the stadium side holds no collection back.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballStadium", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int>("Capacity");

                    b.Property<string>("City");

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventUserId");

                    b.Property<int>("ExternalId");

                    b.Property<string>("ExternalReference");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.Property<string>("LocalPhotoPath");

                    b.Property<string>("Name");

                    b.Property<string>("RemotePhotoUri");

                    b.HasKey("Id");

                    b.ToTable("FootballStadium");
                });

            // FootballStage belongs to a tournament through the Stages collection and is
            // referenced by FootballMatch through the Stage navigation.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballStage", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventUserId");

                    b.Property<int>("ExternalId");

                    b.Property<string>("ExternalReference");

                    b.Property<int?>("FootballTournamentId");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.Property<string>("Name");

                    b.Property<string>("RoundName");

                    b.HasKey("Id");

                    b.HasIndex("FootballTournamentId");

                    // FootballStage rows are stored in a table named FootballStandings. Standings
                    // of teams live separately, in the FootballTeamStanding table.
                    b.ToTable("FootballStandings");
                });

            // FootballTeam belongs to a tournament through the Teams collection. It is referenced
            // without back-collections by matches (home and visitor), lineups and standings.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballTeam", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventUserId");

                    b.Property<int>("ExternalId");

                    b.Property<string>("ExternalReference");

                    b.Property<int?>("FootballTournamentId");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.Property<string>("LocalLogoPath");

                    b.Property<string>("Name");

                    b.Property<string>("RemoteLogoUri");

                    b.HasKey("Id");

                    b.HasIndex("FootballTournamentId");

                    b.ToTable("FootballTeams");
                });

            // A standing points to three separate MatchRecord rows, Home, Away and Overall, plus
            // its team and group, all through nullable indexed columns.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballTeamStanding", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int?>("AwayId");

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventUserId");

                    b.Property<int>("ExternalId");

                    b.Property<string>("ExternalReference");

                    b.Property<int?>("FootballGroupId");

                    b.Property<int?>("HomeId");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.Property<int?>("OverallId");

                    // Points and Position are stored values. Nothing in this model derives them
                    // from the linked MatchRecord rows.
                    b.Property<int>("Points");

                    b.Property<int>("Position");

                    b.Property<int?>("TeamId");

                    b.HasKey("Id");

                    b.HasIndex("AwayId");

                    b.HasIndex("FootballGroupId");

                    b.HasIndex("HomeId");

                    b.HasIndex("OverallId");

                    b.HasIndex("TeamId");

                    b.ToTable("FootballTeamStanding");
                });

            // FootballTournament is the root of the football entities. It has no foreign keys and
            // is the principal for the Groups, Matches, Stages and Teams collections.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballTournament", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventUserId");

                    b.Property<int>("ExternalId");

                    b.Property<string>("ExternalReference");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.Property<string>("Name");

                    b.HasKey("Id");

                    b.ToTable("FootballTournaments");
                });

            // Guest has no foreign keys of its own. It is the principal for the
            // AccommodationArrangements, Activities and TravelArrangements collections, and
            // TicketOwner references it without a back-collection.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.Guest", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<string>("Description");

                    b.Property<string>("Email");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<string>("ExternalSystemReference");

                    b.Property<string>("FanId");

                    // FilghtNumber is used exactly as spelled here, and it is a nullable string
                    // like the other descriptive Guest columns.
                    b.Property<string>("FilghtNumber");

                    b.Property<string>("FirstName");

                    b.Property<string>("HomeCurrency");

                    b.Property<string>("HomeTimezone");

                    b.Property<string>("LastName");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.Property<string>("MeasurementPreference");

                    b.Property<string>("Name");

                    b.Property<string>("Nationality");

                    b.Property<string>("PassportNumber");

                    b.Property<string>("PhoneNumber");

                    b.Property<string>("PreferredLanguage");

                    b.Property<string>("Source");

                    b.Property<string>("SubscriptionExternalReference");

                    b.Property<string>("Title");

                    b.Property<string>("UserExternalReference");

                    b.HasKey("Id");

                    b.ToTable("Guests");
                });

            // GuestType stands alone. TicketOwner's GuestTypeId column holds an int but is not
            // configured as a relationship to this table.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.GuestType", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventId");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.Property<string>("Name");

                    b.HasKey("Id");

                    b.ToTable("GuestTypes");
                });

            // Location has no relationships. The Location column on Notes is a free string and is
            // not a key into this table.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.Location", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Address1");

                    b.Property<string>("Address2");

                    b.Property<double>("Altitude");

                    b.Property<string>("City");

                    b.Property<string>("Country");

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<string>("Facebook");

                    // GeofenceNotificationCount is a non-nullable int, while
                    // LastGeofenceNotification is nullable, so a location that has never notified
                    // can store 0 and null.
                    b.Property<int>("GeofenceNotificationCount");

                    b.Property<string>("HeroImageUrl");

                    b.Property<bool>("IsGeoLocation");

                    b.Property<DateTime?>("LastGeofenceNotification");

                    b.Property<DateTime>("LastUpdatedDate");

                    // Latitude and Longitude are decimal, while Altitude is double.
                    b.Property<decimal>("Latitude");

                    b.Property<string>("LocalHeroImagePath");

                    b.Property<int>("LocationType");

                    b.Property<decimal>("Longitude");

                    b.Property<string>("Name");

                    b.Property<string>("Postcode");

                    b.Property<string>("Telephone");

                    b.Property<string>("Twitter");

                    b.Property<string>("Website");

                    b.HasKey("Id");

                    b.ToTable("Locations");
                });

            // MatchRecord has no foreign keys and no collections. Only FootballTeamStanding
            // references it, three times over. Difference is a stored column: with GoalsScored 7
            // and GoalsAgainst 4 it reads 3 only if the app writes 3, since nothing here computes
            // it.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.MatchRecord", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("Difference");

                    b.Property<int>("Draw");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<int>("GamesPlayed");

                    b.Property<int>("GoalsAgainst");

                    b.Property<int>("GoalsScored");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.Property<int>("Lost");

                    b.Property<int>("Won");

                    b.HasKey("Id");

                    b.ToTable("MatchRecord");
                });

            // MenuItem rows in MenuItems are standalone. EntityExternalReference is a string, not
            // a relationship, and IsEnabled and Order are non-nullable.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.MenuItem", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<string>("Description");

                    b.Property<string>("EntityExternalReference");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<string>("Icon");

                    b.Property<bool>("IsEnabled");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.Property<int>("Order");

                    b.Property<string>("Title");

                    b.Property<int>("Type");

                    b.HasKey("Id");

                    b.ToTable("MenuItems");
                });

            // In Message, Category, From and To are capped at 255 and Subject at 500. ReadDate and
            // ArchiveDate are nullable, so an unread, unarchived message stores null in both.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.Message", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime?>("ArchiveDate");

                    b.Property<string>("Body");

                    b.Property<string>("Category")
                        .HasMaxLength(255);

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<string>("From")
                        .HasMaxLength(255);

                    b.Property<DateTime>("LastUpdatedDate");

                    b.Property<string>("MessageReference");

                    b.Property<DateTime?>("ReadDate");

                    b.Property<string>("Subject")
                        .HasMaxLength(500);

                    b.Property<string>("To")
                        .HasMaxLength(255);

                    b.HasKey("Id");

                    b.ToTable("Messages");
                });

            // Note mirrors the CreateTable call in Up: the same nine non-key columns, DeleteDate
            // as the only nullable value type, and Title at 500. It has no relationships.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.Note", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Body");

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<DateTime?>("DeleteDate");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.Property<string>("Location");

                    b.Property<string>("Title")
                        .HasMaxLength(500);

                    b.HasKey("Id");

                    b.ToTable("Notes");
                });

            // SocialFeedContent maps to the SocialFeedItems table. ContentDate is non-nullable,
            // and SocialFeedType is stored as an int.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.SocialFeedContent", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Content");

                    b.Property<DateTime>("ContentDate");

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<string>("ImageUrl");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.Property<string>("MediaUrl");

                    b.Property<int>("SocialFeedType");

                    b.Property<string>("Url");

                    b.HasKey("Id");

                    b.ToTable("SocialFeedItems");
                });

            // Ticket links to a TicketOwner through the nullable, indexed TicketOwnerId. Block,
            // Row and SeatNumber are plain strings.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.Ticket", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("ApprovalReason");

                    b.Property<string>("Block");

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventId");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<string>("FixtureNumber");

                    b.Property<bool>("IsPendingSend");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.Property<string>("Row");

                    b.Property<string>("SeatNumber");

                    b.Property<string>("TicketCategory");

                    // TicketCategoryId is nullable but has no index or relationship, so it is an
                    // ordinary column beside the TicketCategory text.
                    b.Property<int?>("TicketCategoryId");

                    b.Property<string>("TicketNumber");

                    b.Property<int?>("TicketOwnerId");

                    // TicketStatus is a non-nullable int, so every ticket row holds some status
                    // value.
                    b.Property<int>("TicketStatus");

                    b.HasKey("Id");

                    b.HasIndex("TicketOwnerId");

                    b.ToTable("Tickets");
                });

            // TicketApproval rows belong to a TicketOwner and appear in its ApprovalResponses
            // collection. ApprovalType and ApprovalResponse are non-nullable ints.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.TicketApproval", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int>("ApprovalResponse");

                    b.Property<int>("ApprovalType");

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventId");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.Property<string>("Notes");

                    b.Property<int?>("TicketOwnerId");

                    b.HasKey("Id");

                    b.HasIndex("TicketOwnerId");

                    b.ToTable("TicketApproval");
                });

            // TicketOwner can be tied to a Guest through the nullable GuestId. GuestTypeId is a
            // non-nullable int with no configured relationship, stored next to a GuestTypeName
            // copy.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.TicketOwner", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Address");

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    // DOB is a non-nullable DateTime, so an owner row always stores some date
                    // here.
                    b.Property<DateTime>("DOB");

                    b.Property<int>("EventId");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<string>("FanId");

                    b.Property<int?>("GuestId");

                    b.Property<int>("GuestTypeId");

                    b.Property<string>("GuestTypeName");

                    b.Property<bool>("IsTermsAccepted");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.Property<string>("Name");

                    b.Property<string>("Signature");

                    b.Property<string>("TermsAndConditions");

                    b.Property<string>("TransferReason");

                    b.HasKey("Id");

                    b.HasIndex("GuestId");

                    b.ToTable("TicketOwner");
                });

            // TranslatedPhrase maps to the Phrases table and has no relationships. Pronounciation
            // is used exactly as spelled.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.TranslatedPhrase", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Audio");

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.Property<string>("Pronounciation");

                    b.Property<string>("Section");

                    b.Property<string>("SourcePhrase");

                    b.Property<string>("Translation");

                    b.HasKey("Id");

                    b.ToTable("Phrases");
                });

            // TravelArrangement belongs to a Guest through the nullable GuestId and appears in the
            // guest's TravelArrangements collection.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.TravelArrangement", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    // Actual and estimated times are nullable while the scheduled ArrivalTime and
                    // DepartureTime are not, so a row keeps its schedule even before any actual
                    // time is known.
                    b.Property<DateTime?>("ActualArrivalTime");

                    b.Property<DateTime?>("ActualDepartureTime");

                    b.Property<string>("AirlineLogoPath");

                    b.Property<string>("ArrivalStationCode");

                    b.Property<string>("ArrivalStationDescription");

                    b.Property<DateTime>("ArrivalTime");

                    b.Property<string>("BookingReference");

                    b.Property<string>("Carrier");

                    b.Property<string>("CarrierCode");

                    b.Property<string>("ConfirmationReference");

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<string>("DepartureStationCode");

                    b.Property<string>("DepartureStationDescription");

                    b.Property<DateTime>("DepartureTime");

                    b.Property<DateTime?>("EstimatedDepartureTime");

                    // EstimatedTravelDuration is the only TimeSpan in the model, and it is
                    // nullable.
                    b.Property<TimeSpan?>("EstimatedTravelDuration");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<string>("FlightAwareExternalReference");

                    b.Property<int?>("GuestId");

                    b.Property<bool>("IsCancelled");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.Property<string>("LoyaltyScheme");

                    b.Property<string>("LoyaltySchemeIdentifier");

                    b.Property<string>("Route");

                    b.Property<string>("SeatNumber");

                    b.Property<string>("TotalCost");

                    b.Property<int>("TravelType");

                    b.HasKey("Id");

                    b.HasIndex("GuestId");

                    b.ToTable("TravelArrangement");
                });

            // The relationship pass begins here. Calling Entity again with a name already used
            // adds to that entity instead of creating a second one. HasOne names only the
            // principal type, so the dependent gets no navigation, while WithMany names the
            // collection on Guest.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.AccommodationArrangement", b =>
                {
                    b.HasOne("SOLVORO.Mobile.Data.Entity.Guest")
                        .WithMany("AccommodationArrangements")
                        .HasForeignKey("GuestId");
                });

            // Links Activity to the Guest's Activities collection through GuestId; a null GuestId
            // leaves the activity without a guest.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.Activity", b =>
                {
                    b.HasOne("SOLVORO.Mobile.Data.Entity.Guest")
                        .WithMany("Activities")
                        .HasForeignKey("GuestId");
                });

            // Here the dependent does have a navigation, Activty, but WithMany is empty, so
            // Activity holds no collection of its guest lists.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.ActivityGuestList", b =>
                {
                    b.HasOne("SOLVORO.Mobile.Data.Entity.Activity", "Activty")
                        .WithMany()
                        .HasForeignKey("ActivtyId");
                });

            // The collection on ActivityGuestList is named Guests, but it holds
            // ActivityGuestListItem rows, not Guest entities.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.ActivityGuestListItem", b =>
                {
                    b.HasOne("SOLVORO.Mobile.Data.Entity.ActivityGuestList")
                        .WithMany("Guests")
                        .HasForeignKey("ActivityGuestListId");
                });

            // Contacts reach their list only through the ContactList's Contacts collection,
            // because Contact has no navigation to its list.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.Contact", b =>
                {
                    b.HasOne("SOLVORO.Mobile.Data.Entity.ContactList")
                        .WithMany("Contacts")
                        .HasForeignKey("ContactListId");
                });

            // Sections are reached from CustomContent through Sections, and CustomContentSection
            // itself has no navigation back.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.CustomContentSection", b =>
                {
                    b.HasOne("SOLVORO.Mobile.Data.Entity.CustomContent")
                        .WithMany("Sections")
                        .HasForeignKey("CustomContentId");
                });

            // Groups hang off a tournament through its Groups collection, while FootballMatch
            // reaches a group by a separate navigation.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballGroup", b =>
                {
                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballTournament")
                        .WithMany("Groups")
                        .HasForeignKey("FootballTournamentId");
                });

            // Only the tournament link here fills a collection on its principal (Matches). The
            // other five name a navigation on FootballMatch and leave WithMany empty.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballMatch", b =>
                {
                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballTournament")
                        .WithMany("Matches")
                        .HasForeignKey("FootballTournamentId");

                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballGroup", "Group")
                        .WithMany()
                        .HasForeignKey("GroupId");

                    // HomeTeam and VisitorTeam both target FootballTeam and are told apart by
                    // navigation and key column. A match with HomeTeamId 5 and VisitorTeamId 8
                    // references two team rows, and either column may be null.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballTeam", "HomeTeam")
                        .WithMany()
                        .HasForeignKey("HomeTeamId");

                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballStadium", "Stadium")
                        .WithMany()
                        .HasForeignKey("StadiumId");

                    // Stage targets FootballStage, whose rows sit in the FootballStandings table.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballStage", "Stage")
                        .WithMany()
                        .HasForeignKey("StageId");

                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballTeam", "VisitorTeam")
                        .WithMany()
                        .HasForeignKey("VisitorTeamId");
                });

            // Match events are reachable from their match through the Events collection.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballMatchEvent", b =>
                {
                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballMatch")
                        .WithMany("Events")
                        .HasForeignKey("FootballMatchId");
                });

            // A lineup has two principals: its match, which holds it in Lineups, and its team
            // through the Team navigation, which has no collection on the team side.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballMatchLineup", b =>
                {
                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballMatch")
                        .WithMany("Lineups")
                        .HasForeignKey("FootballMatchId");

                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballTeam", "Team")
                        .WithMany()
                        .HasForeignKey("TeamId");
                });

            // Stages appear in the tournament's Stages collection, and FootballStage itself has no
            // navigation to the tournament.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballStage", b =>
                {
                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballTournament")
                        .WithMany("Stages")
                        .HasForeignKey("FootballTournamentId");
                });

            // Teams appear in the tournament's Teams collection, separate from the home and
            // visitor links from matches.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballTeam", b =>
                {
                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballTournament")
                        .WithMany("Teams")
                        .HasForeignKey("FootballTournamentId");
                });

            // Away, Home and Overall all point to MatchRecord, each through its own nullable
            // column. For example, Home with Won 2 and Away with Won 1 can sit beside an Overall
            // row with any Won value, because nothing here ties Overall to the other two.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballTeamStanding", b =>
                {
                    b.HasOne("SOLVORO.Mobile.Data.Entity.MatchRecord", "Away")
                        .WithMany()
                        .HasForeignKey("AwayId");

                    // This is the only standings link with a collection on its principal:
                    // FootballGroup lists its standings in Standings.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballGroup")
                        .WithMany("Standings")
                        .HasForeignKey("FootballGroupId");

                    b.HasOne("SOLVORO.Mobile.Data.Entity.MatchRecord", "Home")
                        .WithMany()
                        .HasForeignKey("HomeId");

                    b.HasOne("SOLVORO.Mobile.Data.Entity.MatchRecord", "Overall")
                        .WithMany()
                        .HasForeignKey("OverallId");

                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballTeam", "Team")
                        .WithMany()
                        .HasForeignKey("TeamId");
                });

            // Tickets reach their owner through the TicketOwner navigation, but the owner holds no
            // collection of tickets, unlike its ApprovalResponses for approvals.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.Ticket", b =>
                {
                    b.HasOne("SOLVORO.Mobile.Data.Entity.TicketOwner", "TicketOwner")
                        .WithMany()
                        .HasForeignKey("TicketOwnerId");
                });

            // Approvals have both sides navigable: TicketOwner on the approval and
            // ApprovalResponses on the owner.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.TicketApproval", b =>
                {
                    b.HasOne("SOLVORO.Mobile.Data.Entity.TicketOwner", "TicketOwner")
                        .WithMany("ApprovalResponses")
                        .HasForeignKey("TicketOwnerId");
                });

            // An owner reaches a Guest through the Guest navigation, and Guest gets no collection
            // of owners; a null GuestId leaves the owner unlinked.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.TicketOwner", b =>
                {
                    b.HasOne("SOLVORO.Mobile.Data.Entity.Guest", "Guest")
                        .WithMany()
                        .HasForeignKey("GuestId");
                });

            // This is the last relationship; travel arrangements appear in the Guest's
            // TravelArrangements collection.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.TravelArrangement", b =>
                {
                    b.HasOne("SOLVORO.Mobile.Data.Entity.Guest")
                        .WithMany("TravelArrangements")
                        .HasForeignKey("GuestId");
                });
#pragma warning restore 612, 618
        }
    }
}
