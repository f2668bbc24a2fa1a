/*
 * Adds two columns to the Locations table and records the full entity model that the database
 * should match once that change is applied. Up adds a nullable text Description column and a
 * required integer ShowDirectionType column that defaults to 0, and Down drops both so the schema
 * returns to its previous shape. BuildTargetModel does not touch the database: it rebuilds, with
 * string-based entity names, every entity, column, key, index and relationship as they stand after
 * Up. Entity Framework Core reads that target model to compare against the next model change. The
 * migration runs against the context named in its DbContext attribute, and Down is meant to run
 * only after this migration's Up.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore;

namespace SOLVORO.Mobile.Data.Migrations
{
    /// <summary>
    /// The DbContext attribute binds this migration to AppDbContext, so only that context's
    /// migrator finds and applies it. The Migration attribute supplies the ID that Entity Framework
    /// Core sorts migrations by and writes into the migrations history table once Up succeeds.
    /// Renaming that ID would make an already-applied database see this as a new, unapplied
    /// migration.
    /// </summary>
    [DbContext(typeof(AppDbContext))]
    [Migration("20190626080928_AddDirectionsToLocation")]
    public class AddDirectionsToLocation : Migration
    {
        /// <summary>
        /// Applies the schema change in two steps against the existing Locations table. Neither
        /// step moves or rewrites data. Each call only adds an operation to the builder, and the
        /// operations run in the order they are added when the migration is applied.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Description is a nullable string, so rows already in Locations keep their data and
            // read NULL here. For example, a table holding three locations before Up still holds
            // the same three rows afterwards, each with Description NULL until the app writes a
            // value.
            migrationBuilder.AddColumn<string>(
                name: "Description",
                table: "Locations",
                nullable: true);

            // ShowDirectionType is non-nullable, so existing rows need a value when the column is
            // added; defaultValue 0 supplies it. Without the default, adding a NOT NULL column to
            // a table that already holds rows could fail or leave those rows without a valid
            // value. After Up, each of the three example rows holds 0 here.
            migrationBuilder.AddColumn<int>(
                name: "ShowDirectionType",
                table: "Locations",
                nullable: false,
                defaultValue: 0);
        }

        /// <summary>
        /// Reverses Up by dropping the same two columns from Locations. Any text saved in
        /// Description and any ShowDirectionType value other than 0 are lost on rollback, because
        /// dropping a column discards its data and nothing here copies it elsewhere.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Drops the column added by the first AddColumn call in Up; the table and column names
            // must match Up exactly or the rollback targets the wrong column.
            migrationBuilder.DropColumn(
                name: "Description",
                table: "Locations");

            // Drops the integer column; its default value goes with it, so running Up again
            // re-creates the column and fills existing rows with 0 once more.
            migrationBuilder.DropColumn(
                name: "ShowDirectionType",
                table: "Locations");
        }

        /// <summary>
        /// Describes the whole model as it should look after Up, using entity type names as strings
        /// instead of CLR types, so the description still works if the entity classes change later.
        /// Nothing here runs SQL. Each entity is declared once with its properties, keys, indexes
        /// and table name, and then declared a second time further down with only its
        /// relationships. Both calls to Entity with the same name configure the same entity type,
        /// so the second block extends the first rather than replacing it.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // Records the Entity Framework Core version the model was built with as a model
            // annotation; it is metadata only and creates no column or table.
            modelBuilder
                .HasAnnotation("ProductVersion", "2.2.4-servicing-10062");

            // Each entity in this model declares the same base columns: Id, CreatedDate, Culture,
            // EventUserId, ExternalReference, IsPolicyAccepted and LastUpdatedDate. The entity
            // blocks below therefore differ only in their own extra properties.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.AccommodationArrangement", b =>
                {
                    // ValueGeneratedOnAdd marks Id as generated when a row is inserted, so new
                    // entities are saved with Id left at 0 and receive their key from the store.
                    // Every entity here configures Id this way.
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    // An int property is non-nullable, so the column is required; an enum-like
                    // value such as this type code is stored as its integer value.
                    b.Property<int>("AccommodationType");

                    b.Property<DateTime>("ArrivalTime");

                    b.Property<string>("BookingReference");

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<DateTime>("DepartureTime");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<string>("Group");

                    // GuestId is a nullable int, which makes this the optional side of the
                    // relationship to Guest declared later; a row with GuestId null belongs to no
                    // guest.
                    b.Property<int?>("GuestId");

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.Property<string>("LoyaltyScheme");

                    b.Property<string>("LoyaltySchemeIdentifier");

                    b.Property<string>("Name");

                    // TotalCost is held as a string, not a decimal, so the database does no
                    // numeric sorting or summing on it; any arithmetic has to parse the text
                    // first.
                    b.Property<string>("TotalCost");

                    // Id is the primary key, so two rows with the same Id cannot be stored.
                    b.HasKey("Id");

                    // Index on the foreign key column, so finding all arrangements for one guest
                    // does not scan the whole table.
                    b.HasIndex("GuestId");

                    // ToTable sets the real table name that queries and later migrations use; it
                    // need not match the entity name, and here it is singular while many others
                    // below are plural.
                    b.ToTable("AccommodationArrangement");
                });

            // Activities can link to a Guest through the optional GuestId and carry their own
            // schedule, capacity and check-in flags.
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

                    b.Property<string>("ImageUrl");

                    b.Property<bool>("IsEnableCheckin");

                    b.Property<bool>("IsHost");

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<bool>("IsPublic");

                    b.Property<bool>("IsRestrictedCapacity");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.Property<string>("LocalImagePath");

                    b.Property<string>("Location");

                    b.Property<string>("LocationExternalReference");

                    b.Property<string>("Name");

                    // Non-nullable int, so a reminder offset of 0 is stored as 0 rather than as
                    // missing; the column cannot tell "no reminder" apart from 0 on its own.
                    b.Property<int>("ReminderNotificationInMinutes");

                    b.Property<string>("ReminderText");

                    // Activity already declares a ShowDirectionType column in this target model,
                    // while Up changes only Locations, so this migration leaves the Activities
                    // table as it was.
                    b.Property<int>("ShowDirectionType");

                    b.Property<DateTime>("StartDate");

                    b.Property<string>("Timezone");

                    b.HasKey("Id");

                    b.HasIndex("GuestId");

                    // The Activity entity is stored in the Activities table, so raw SQL and
                    // migrations must use that name.
                    b.ToTable("Activities");
                });

            // Holds a guest list that can point to one Activity through the nullable ActivtyId;
            // the relationship itself is set up in the second half of this method.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.ActivityGuestList", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    // The property name is used exactly as written, and it must match the string
                    // passed to HasForeignKey and HasIndex below for the relationship and index to
                    // bind to the same column.
                    b.Property<int?>("ActivtyId");

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.HasKey("Id");

                    b.HasIndex("ActivtyId");

                    b.ToTable("ActivityGuestLists");
                });

            // One entry in a guest list, linked to its list through the nullable
            // ActivityGuestListId.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.ActivityGuestListItem", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int?>("ActivityGuestListId");

                    // CheckedIn is a nullable DateTime, so null and a timestamp are the two
                    // states; a non-null value records when the check-in happened.
                    b.Property<DateTime?>("CheckedIn");

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<string>("FirstName");

                    b.Property<string>("GuestEventExternalReference");

                    b.Property<string>("GuestExternalReference");

                    // A required bool, so each row is stored as either true or false and never
                    // left unset.
                    b.Property<bool>("IsPendingSend");

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<string>("LastName");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.Property<string>("Title");

                    b.HasKey("Id");

                    b.HasIndex("ActivityGuestListId");

                    b.ToTable("ActivityGuestListItem");
                });

            // Contact belongs optionally to a ContactList through ContactListId; the index below
            // supports loading one list's contacts.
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

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<string>("JobRole");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.Property<string>("Name");

                    b.Property<string>("Number");

                    b.HasKey("Id");

                    b.HasIndex("ContactListId");

                    b.ToTable("Contact");
                });

            // ContactList has no foreign key of its own; its Contacts collection is defined by the
            // relationship declared on Contact.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.ContactList", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventId");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<DateTime>("LastUpdatedDate");

                    // HasMaxLength(255) caps Name at 255 characters in the schema. Providers that
                    // enforce lengths reject or truncate longer values, so code that writes Name
                    // should respect the same limit.
                    b.Property<string>("Name")
                        .HasMaxLength(255);

                    b.Property<int>("PermisssionId");

                    // PublishDate is nullable, so a list can exist without a publish date; EventId
                    // and PermisssionId above are non-nullable ints with no relationship declared
                    // in this model.
                    b.Property<DateTime?>("PublishDate");

                    b.Property<string>("Version");

                    b.HasKey("Id");

                    b.ToTable("ContactList");
                });

            // CurrencyRate stands alone with no relationships; each row pairs a base currency and
            // a symbol with a decimal rate.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.CurrencyRate", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("BaseCurrency");

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<DateTime>("LastUpdatedDate");

                    // Rate is a decimal, which keeps values like 1.1 exact, unlike double. No
                    // precision or scale is given here, so the provider's default applies.
                    b.Property<decimal>("Rate");

                    b.Property<string>("Symbol");

                    b.HasKey("Id");

                    b.ToTable("CurrencyRates");
                });

            // CustomContent has the same column set as ContactList, and its Sections collection
            // comes from the relationship declared on CustomContentSection.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.CustomContent", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventId");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.Property<string>("Name")
                        .HasMaxLength(255);

                    b.Property<int>("PermisssionId");

                    b.Property<DateTime?>("PublishDate");

                    b.Property<string>("Version");

                    b.HasKey("Id");

                    b.ToTable("CustomContents");
                });

            // A section of custom content, linked optionally through CustomContentId, with both
            // remote URLs and local paths for its image and content.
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

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.Property<string>("LocalContentPath");

                    b.Property<string>("LocalImagePath");

                    b.Property<string>("Name");

                    // Order is a required int with no unique index, so two sections can share the
                    // same Order value; any sorting has to handle ties.
                    b.Property<int>("Order");

                    b.Property<string>("UploadedFileUrl");

                    b.HasKey("Id");

                    b.HasIndex("CustomContentId");

                    b.ToTable("CustomContentSection");
                });

            // DashboardWidget has no relationships; Type and Order are required ints and IsEnabled
            // is a required flag.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.DashboardWidget", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalLinkUri");

                    b.Property<string>("ExternalReference");

                    b.Property<string>("Header");

                    b.Property<bool>("IsEnabled");

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.Property<string>("LocalImagePath");

                    b.Property<int>("Order");

                    b.Property<int>("Type");

                    b.Property<string>("UploadedImageUri");

                    b.Property<string>("WidgetText");

                    b.HasKey("Id");

                    // The entity maps to the Widgets table, so that name, not DashboardWidget, is
                    // what appears in the database.
                    b.ToTable("Widgets");
                });

            // Event policy text, keyed by its own Id and tied to an event only through the plain
            // EventId column, with no foreign key declared.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.EventPolicy", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventId");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<DateTime>("LastUpdatedDate");

                    // Policy names are limited to 50 characters, a tighter limit than the 255 used
                    // for other Name columns here.
                    b.Property<string>("Name")
                        .HasMaxLength(50);

                    b.Property<int>("PolicyType");

                    b.Property<string>("Text");

                    b.HasKey("Id");

                    b.ToTable("Policies");
                });

            // EventUser holds identity details for a user within an event; like each other entity,
            // it also carries an EventUserId column of its own.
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

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.Property<string>("SubscriptionExternalReference");

                    b.Property<string>("UniqueCode");

                    b.Property<string>("UserExternalReference");

                    b.Property<string>("Username");

                    b.HasKey("Id");

                    b.ToTable("EventUsers");
                });

            // FAQ entries are flat rows with a question, an answer and an Order value; no
            // relationship is declared for them.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FAQ", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Answer");

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.Property<int>("Order");

                    b.Property<string>("Question");

                    b.HasKey("Id");

                    b.ToTable("FAQs");
                });

            // A football group belongs optionally to a tournament through FootballTournamentId.
            // Its Standings collection is defined by the relationship declared on
            // FootballTeamStanding.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballGroup", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventUserId");

                    // ExternalId is a required int beside the string ExternalReference, so the
                    // football entities carry two separate outside identifiers.
                    b.Property<int>("ExternalId");

                    b.Property<string>("ExternalReference");

                    b.Property<int?>("FootballTournamentId");

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.Property<string>("Name");

                    b.Property<int>("Order");

                    b.HasKey("Id");

                    b.HasIndex("FootballTournamentId");

                    b.ToTable("FootballGroups");
                });

            // FootballMatch has six optional foreign keys: tournament, group, home team, visitor
            // team, stadium and stage. Each is nullable, so a match can be saved before any of
            // them is known.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballMatch", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    // CurrentMinute is nullable, so a match that has not started, or has no live
                    // minute, stores null instead of 0.
                    b.Property<int?>("CurrentMinute");

                    b.Property<int>("EventUserId");

                    b.Property<int>("ExternalId");

                    b.Property<string>("ExternalReference");

                    b.Property<string>("ExtraTimeScore");

                    b.Property<int?>("FootballTournamentId");

                    b.Property<string>("FullTimeScore");

                    b.Property<int?>("GroupId");

                    b.Property<string>("HalfTimeScore");

                    // The penalty scores are nullable while HomeScore and VisitorScore are
                    // required ints. A match with no shoot-out therefore stores null penalties but
                    // 0-0 as its regular score before any goal.
                    b.Property<int?>("HomePenaltyScore");

                    b.Property<int>("HomeScore");

                    b.Property<string>("HomeTeamFormation");

                    b.Property<int?>("HomeTeamId");

                    b.Property<bool>("IsLive");

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<DateTime>("KickoffDate");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.Property<string>("Name");

                    b.Property<int?>("StadiumId");

                    b.Property<int?>("StageId");

                    b.Property<int?>("VisitorPenaltyScore");

                    b.Property<int>("VisitorScore");

                    b.Property<string>("VisitorTeamFormation");

                    b.Property<int?>("VisitorTeamId");

                    // Single-column primary key; the six indexes that follow each cover one
                    // foreign key column, so each lookup by a related entity can use its own
                    // index.
                    b.HasKey("Id");

                    b.HasIndex("FootballTournamentId");

                    b.HasIndex("GroupId");

                    // HomeTeamId and VisitorTeamId both point at FootballTeam, and each gets its
                    // own index because they are separate relationships.
                    b.HasIndex("HomeTeamId");

                    b.HasIndex("StadiumId");

                    b.HasIndex("StageId");

                    b.HasIndex("VisitorTeamId");

                    b.ToTable("FootballMatches");
                });

            // One event within a match, such as an entry at a given Minute plus ExtraMinute,
            // linked optionally to its match through FootballMatchId.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballMatchEvent", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<int>("ExternalTeamId");

                    // ExtraMinute is required, so regular-time events store 0 here; for example,
                    // minute 90 with 3 extra minutes is stored as Minute 90 and ExtraMinute 3.
                    b.Property<int>("ExtraMinute");

                    b.Property<int?>("FootballMatchId");

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.Property<int>("Minute");

                    b.Property<string>("Name");

                    b.Property<string>("PlayerName");

                    b.Property<int>("Type");

                    b.HasKey("Id");

                    b.HasIndex("FootballMatchId");

                    b.ToTable("FootballMatchEvent");
                });

            // A lineup row ties a player to a match and, through a separate optional relationship,
            // to a FootballTeam; ExternalTeamId is a plain int column alongside that key.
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

                    b.Property<bool>("IsPolicyAccepted");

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

            // FootballStadium has no foreign keys; matches point to it through StadiumId.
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

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.Property<string>("LocalPhotoPath");

                    b.Property<string>("Name");

                    b.Property<string>("RemotePhotoUri");

                    b.HasKey("Id");

                    b.ToTable("FootballStadium");
                });

            // A stage belongs optionally to a tournament; matches refer to it through StageId.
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

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.Property<string>("Name");

                    b.Property<string>("RoundName");

                    b.HasKey("Id");

                    b.HasIndex("FootballTournamentId");

                    // The table named in ToTable is what queries and migrations use for this
                    // entity, whatever the entity type is called.
                    b.ToTable("FootballStandings");
                });

            // A team belongs optionally to a tournament and is referenced from matches, lineups
            // and standings through their own team foreign keys.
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

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.Property<string>("LocalLogoPath");

                    b.Property<string>("Name");

                    b.Property<string>("RemoteLogoUri");

                    b.HasKey("Id");

                    b.HasIndex("FootballTournamentId");

                    b.ToTable("FootballTeams");
                });

            // A standing links a team to three MatchRecord rows, for away, home and overall, each
            // through its own nullable key, plus an optional link to its group.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballTeamStanding", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    // AwayId, HomeId and OverallId all point at MatchRecord, and each needs its
                    // own index and relationship so the three records stay distinct.
                    b.Property<int?>("AwayId");

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventUserId");

                    b.Property<int>("ExternalId");

                    b.Property<string>("ExternalReference");

                    b.Property<int?>("FootballGroupId");

                    b.Property<int?>("HomeId");

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.Property<int?>("OverallId");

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

            // FootballTournament is the principal for groups, matches, stages and teams, whose
            // collections are declared on those entities' relationships below.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballTournament", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventUserId");

                    b.Property<int>("ExternalId");

                    b.Property<string>("ExternalReference");

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.Property<string>("Name");

                    b.HasKey("Id");

                    b.ToTable("FootballTournaments");
                });

            // Guest is the principal for accommodation, activities, required documents, special
            // requirements and travel arrangements, each linked back through a nullable GuestId.
            // TicketOwner also points here through GuestId, but with no collection on Guest.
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

                    // Column names such as this one are used exactly as written; changing the
                    // string here without a matching migration would make the model and the schema
                    // disagree.
                    b.Property<string>("FilghtNumber");

                    b.Property<string>("FirstName");

                    b.Property<string>("HomeCurrency");

                    b.Property<string>("HomeTimezone");

                    b.Property<bool>("IsPolicyAccepted");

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

            // GuestType rows carry an EventId and a Name with no relationship; TicketOwner stores
            // GuestTypeId as a plain int, not a foreign key to this table.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.GuestType", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventId");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.Property<string>("Name");

                    b.HasKey("Id");

                    b.ToTable("GuestTypes");
                });

            // This Location block includes the two columns that Up adds, Description and
            // ShowDirectionType, so the target model and the migrated Locations table line up.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.Location", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Address1");

                    b.Property<string>("Address2");

                    // Altitude is a double while Latitude and Longitude are decimals, so only the
                    // coordinate pair is stored as exact decimal values.
                    b.Property<double>("Altitude");

                    b.Property<string>("City");

                    b.Property<string>("Country");

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    // Matches the nullable string column added in Up; a string property with no
                    // IsRequired call maps to a nullable column.
                    b.Property<string>("Description");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<string>("Facebook");

                    // GeofenceNotificationCount is a required int, so rows added by this table's
                    // inserts start at whatever value the app writes, with no default set here.
                    b.Property<int>("GeofenceNotificationCount");

                    b.Property<string>("HeroImageUrl");

                    b.Property<bool>("IsGeoLocation");

                    b.Property<bool>("IsPolicyAccepted");

                    // Nullable, so a location that has never raised a geofence notification stores
                    // null rather than a placeholder date.
                    b.Property<DateTime?>("LastGeofenceNotification");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.Property<decimal>("Latitude");

                    b.Property<string>("LocalHeroImagePath");

                    b.Property<int>("LocationType");

                    b.Property<decimal>("Longitude");

                    b.Property<string>("Name");

                    b.Property<string>("Postcode");

                    // Matches the non-nullable int added in Up with default 0; an app write of 0
                    // and a row filled by the migration's default cannot be told apart.
                    b.Property<int>("ShowDirectionType");

                    b.Property<string>("Telephone");

                    b.Property<string>("Twitter");

                    b.Property<string>("Website");

                    b.Property<string>("What3Words");

                    b.HasKey("Id");

                    // The Location entity maps to the Locations table, the same name that
                    // AddColumn and DropColumn target in Up and Down.
                    b.ToTable("Locations");
                });

            // MatchRecord holds won, drawn and lost counts plus goals; FootballTeamStanding refers
            // to it three times, for away, home and overall.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.MatchRecord", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    // Difference is stored as its own required column rather than computed, so
                    // nothing in this model keeps it equal to GoalsScored minus GoalsAgainst; for
                    // 5 scored and 2 against it only reads 3 if the writer stores 3.
                    b.Property<int>("Difference");

                    b.Property<int>("Draw");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<int>("GamesPlayed");

                    b.Property<int>("GoalsAgainst");

                    b.Property<int>("GoalsScored");

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.Property<int>("Lost");

                    b.Property<int>("Won");

                    b.HasKey("Id");

                    b.ToTable("MatchRecord");
                });

            // MenuItem rows carry an Order, a Type and an enable flag; EntityExternalReference is
            // a plain string with no relationship declared.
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

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.Property<int>("Order");

                    b.Property<string>("Title");

                    b.Property<int>("Type");

                    b.HasKey("Id");

                    b.ToTable("MenuItems");
                });

            // Message stores mail-like fields with length caps on Category, From, To and Subject;
            // the nullable ReadDate and ArchiveDate record state changes.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.Message", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    // ArchiveDate is nullable, so null means not archived and a timestamp records
                    // when the message was archived; ReadDate below follows the same pattern.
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

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.Property<string>("MessageReference");

                    b.Property<DateTime?>("ReadDate");

                    // Subject may hold up to 500 characters, twice the 255 allowed for From and
                    // To.
                    b.Property<string>("Subject")
                        .HasMaxLength(500);

                    b.Property<string>("To")
                        .HasMaxLength(255);

                    b.HasKey("Id");

                    b.ToTable("Messages");
                });

            // Notes have a capped Title and a nullable DeleteDate, so a note can be marked as
            // deleted by date while its row stays in the table.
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

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.Property<string>("Location");

                    b.Property<string>("Title")
                        .HasMaxLength(500);

                    b.HasKey("Id");

                    b.ToTable("Notes");
                });

            // A document a guest may need, linked optionally through GuestId, with a 50-character
            // Name cap and a 500-character cap on the uploaded file URI.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.RequiredDocument", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<int?>("GuestId");

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<bool>("IsRequired");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.Property<string>("Name")
                        .HasMaxLength(50);

                    b.Property<string>("Rationale");

                    b.Property<string>("SampleDocumentUri");

                    b.Property<int>("Type");

                    // UploadDate is nullable, so null means no file has been uploaded yet for this
                    // requirement.
                    b.Property<DateTime?>("UploadDate");

                    b.Property<string>("UploadedFileUri")
                        .HasMaxLength(500);

                    b.HasKey("Id");

                    b.HasIndex("GuestId");

                    b.ToTable("RequiredDocuments");
                });

            // SocialFeedContent rows stand alone; ContentDate is required and separate from the
            // base CreatedDate and LastUpdatedDate columns.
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

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.Property<string>("MediaUrl");

                    b.Property<int>("SocialFeedType");

                    b.Property<string>("Url");

                    b.HasKey("Id");

                    b.ToTable("SocialFeedItems");
                });

            // SpecialRequirement links optionally to Guest and records a type code, a description
            // and a nullable upload date.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.SpecialRequirement", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<string>("Description");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<int?>("GuestId");

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.Property<int>("SpecialRequirementType");

                    b.Property<DateTime?>("UploadDate");

                    b.HasKey("Id");

                    b.HasIndex("GuestId");

                    b.ToTable("SpecialRequirement");
                });

            // Survey is the root of a cascade chain: deleting a survey deletes its questions, and
            // deleting those deletes their options, as configured in the relationships below.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.Survey", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    // AvailableFromDate, CompleteDate and ExpiryDate are all nullable, so each
                    // date can be left unset independently.
                    b.Property<DateTime?>("AvailableFromDate");

                    b.Property<DateTime?>("CompleteDate");

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<string>("Description");

                    b.Property<int>("EventUserId");

                    b.Property<DateTime?>("ExpiryDate");

                    b.Property<string>("ExternalReference");

                    b.Property<string>("Instructions");

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.Property<string>("Name");

                    b.Property<string>("ThankYouMessage");

                    // Survey.Version is an int while ContactList and CustomContent store Version
                    // as a string, so values cannot be compared across those tables without
                    // conversion.
                    b.Property<int>("Version");

                    b.HasKey("Id");

                    b.ToTable("Surveys");
                });

            // SurveyQuestion is the one question table whose survey key is required;
            // TaxonomyTermId below is nullable and has no relationship here.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.SurveyQuestion", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<string>("Instruction");

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<bool>("IsRequired");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.Property<int>("MaximumAnswers");

                    b.Property<string>("Question");

                    b.Property<int>("QuestionNumber");

                    // SurveyId is a non-nullable int, which makes the relationship to Survey
                    // required: each question must reference an existing survey to be saved.
                    b.Property<int>("SurveyId");

                    b.Property<int?>("TaxonomyTermId");

                    b.Property<int>("Type");

                    b.HasKey("Id");

                    b.HasIndex("SurveyId");

                    b.ToTable("SurveyQuestion");
                });

            // An answer option for one question; SurveyQuestionId is non-nullable, so an option
            // cannot exist without its question.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.SurveyQuestionOption", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Answer");

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.Property<int>("SurveyQuestionId");

                    b.HasKey("Id");

                    b.HasIndex("SurveyQuestionId");

                    b.ToTable("SurveyQuestionOption");
                });

            // Ticket links optionally to a TicketOwner; TicketCategory is stored as text beside a
            // nullable TicketCategoryId that has no index or relationship in this model.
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

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.Property<string>("Row");

                    b.Property<string>("SeatNumber");

                    b.Property<string>("TicketCategory");

                    b.Property<int?>("TicketCategoryId");

                    b.Property<string>("TicketNumber");

                    b.Property<int?>("TicketOwnerId");

                    // TicketStatus is a required int, so a status code is stored on every ticket
                    // row.
                    b.Property<int>("TicketStatus");

                    b.HasKey("Id");

                    b.HasIndex("TicketOwnerId");

                    b.ToTable("Tickets");
                });

            // TicketApproval links optionally to a TicketOwner, and those owners expose the
            // approvals through their ApprovalResponses collection.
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

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.Property<string>("Notes");

                    b.Property<int?>("TicketOwnerId");

                    b.HasKey("Id");

                    b.HasIndex("TicketOwnerId");

                    b.ToTable("TicketApproval");
                });

            // TicketOwner links optionally to Guest and is the principal for tickets and
            // approvals.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.TicketOwner", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Address");

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    // DOB is a non-nullable DateTime, so an owner without a known birth date still
                    // has to store some date value.
                    b.Property<DateTime>("DOB");

                    b.Property<int>("EventId");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<string>("FanId");

                    b.Property<int?>("GuestId");

                    // GuestTypeId is a required int, but no relationship or index ties it to
                    // GuestType, so the database does not check that the ID exists.
                    b.Property<int>("GuestTypeId");

                    b.Property<string>("GuestTypeName");

                    b.Property<bool>("IsPolicyAccepted");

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

            // TranslatedPhrase rows are flat; this entity maps to the Phrases table.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.TranslatedPhrase", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Audio");

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.Property<string>("Pronounciation");

                    b.Property<string>("Section");

                    b.Property<string>("SourcePhrase");

                    b.Property<string>("Translation");

                    b.HasKey("Id");

                    b.ToTable("Phrases");
                });

            // TravelArrangement links optionally to Guest and stores scheduled times as required
            // DateTimes next to nullable actual and estimated times.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.TravelArrangement", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    // Nullable actual times let a trip that has not happened yet store null, while
                    // ArrivalTime and DepartureTime stay required.
                    b.Property<DateTime?>("ActualArrivalTime");

                    b.Property<DateTime?>("ActualDepartureTime");

                    b.Property<string>("AirlineLogoPath");

                    b.Property<string>("ArrivalStationCode");

                    b.Property<string>("ArrivalStationDescription");

                    b.Property<DateTime>("ArrivalTime");

                    // Time zone names are capped at 50 characters, both here and for
                    // DepartureTimezone.
                    b.Property<string>("ArrivalTimezone")
                        .HasMaxLength(50);

                    b.Property<string>("BookingReference");

                    b.Property<string>("Carrier");

                    b.Property<string>("CarrierCode");

                    b.Property<string>("ConfirmationReference");

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<string>("DepartureStationCode");

                    b.Property<string>("DepartureStationDescription");

                    b.Property<DateTime>("DepartureTime");

                    b.Property<string>("DepartureTimezone")
                        .HasMaxLength(50);

                    b.Property<DateTime?>("EstimatedDepartureTime");

                    // EstimatedTravelDuration is a nullable TimeSpan; how the provider stores the
                    // span depends on the provider, not on this model.
                    b.Property<TimeSpan?>("EstimatedTravelDuration");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<string>("FlightAwareExternalReference");

                    b.Property<int?>("GuestId");

                    b.Property<bool>("IsCancelled");

                    b.Property<bool>("IsPolicyAccepted");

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

            // From here on, each block re-opens an entity already declared above and adds only its
            // relationships. None of the optional relationships sets OnDelete, so the default
            // delete behavior applies, and in Entity Framework Core that does not delete dependent
            // rows when their principal is deleted.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.AccommodationArrangement", b =>
                {
                    // HasOne with only a type name and no navigation name means
                    // AccommodationArrangement has no reference back to Guest; Guest sees these
                    // rows through its AccommodationArrangements collection.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.Guest")
                        .WithMany("AccommodationArrangements")
                        .HasForeignKey("GuestId");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.Activity", b =>
                {
                    // The Activities collection on Guest is backed by Activity.GuestId. For
                    // example, deleting a guest with two activities does not delete the two
                    // Activity rows under the default for optional relationships.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.Guest")
                        .WithMany("Activities")
                        .HasForeignKey("GuestId");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.ActivityGuestList", b =>
                {
                    // The navigation is named Activty and WithMany has no argument, so
                    // ActivityGuestList can reach its Activity but Activity has no collection of
                    // guest lists.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.Activity", "Activty")
                        .WithMany()
                        .HasForeignKey("ActivtyId");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.ActivityGuestListItem", b =>
                {
                    // ActivityGuestList exposes its entries as Guests; the dependent side has no
                    // navigation back, only the ActivityGuestListId key.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.ActivityGuestList")
                        .WithMany("Guests")
                        .HasForeignKey("ActivityGuestListId");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.Contact", b =>
                {
                    // ContactList.Contacts is filled from Contact rows whose ContactListId equals
                    // the list's Id.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.ContactList")
                        .WithMany("Contacts")
                        .HasForeignKey("ContactListId");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.CustomContentSection", b =>
                {
                    // CustomContent.Sections is backed by CustomContentSection.CustomContentId;
                    // the index declared earlier supports loading one content item's sections.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.CustomContent")
                        .WithMany("Sections")
                        .HasForeignKey("CustomContentId");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballGroup", b =>
                {
                    // Tournament-to-group is optional; a group with FootballTournamentId null
                    // still saves and simply belongs to no tournament.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballTournament")
                        .WithMany("Groups")
                        .HasForeignKey("FootballTournamentId");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballMatch", b =>
                {
                    // FootballMatch takes part in six relationships; only the tournament one adds
                    // a collection, Matches, on the principal side.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballTournament")
                        .WithMany("Matches")
                        .HasForeignKey("FootballTournamentId");

                    // The Group, HomeTeam, Stadium, Stage and VisitorTeam navigations each use
                    // WithMany with no argument, so those principals have no collection of
                    // matches.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballGroup", "Group")
                        .WithMany()
                        .HasForeignKey("GroupId");

                    // HomeTeam and VisitorTeam both target FootballTeam, and each has its own
                    // navigation name and key, so one team can be home in one match and visitor in
                    // another without conflict.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballTeam", "HomeTeam")
                        .WithMany()
                        .HasForeignKey("HomeTeamId");

                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballStadium", "Stadium")
                        .WithMany()
                        .HasForeignKey("StadiumId");

                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballStage", "Stage")
                        .WithMany()
                        .HasForeignKey("StageId");

                    // VisitorTeamId binds to the second FootballTeam relationship; swapping the
                    // key names between these two blocks would swap which side of a match each
                    // team is on.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballTeam", "VisitorTeam")
                        .WithMany()
                        .HasForeignKey("VisitorTeamId");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballMatchEvent", b =>
                {
                    // FootballMatch.Events is backed by FootballMatchEvent.FootballMatchId.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballMatch")
                        .WithMany("Events")
                        .HasForeignKey("FootballMatchId");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballMatchLineup", b =>
                {
                    // A lineup row has two separate optional keys: FootballMatchId for the match's
                    // Lineups collection and TeamId for the Team navigation.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballMatch")
                        .WithMany("Lineups")
                        .HasForeignKey("FootballMatchId");

                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballTeam", "Team")
                        .WithMany()
                        .HasForeignKey("TeamId");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballStage", b =>
                {
                    // FootballTournament.Stages is filled from stage rows whose
                    // FootballTournamentId matches.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballTournament")
                        .WithMany("Stages")
                        .HasForeignKey("FootballTournamentId");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballTeam", b =>
                {
                    // FootballTournament.Teams is filled from team rows whose FootballTournamentId
                    // matches.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballTournament")
                        .WithMany("Teams")
                        .HasForeignKey("FootballTournamentId");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballTeamStanding", b =>
                {
                    // Away, Home and Overall are three distinct relationships to MatchRecord, each
                    // with its own navigation and key, so one standing can reference three
                    // different record rows.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.MatchRecord", "Away")
                        .WithMany()
                        .HasForeignKey("AwayId");

                    // FootballGroup.Standings is backed by FootballGroupId; this relationship has
                    // no navigation on the standing side.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballGroup")
                        .WithMany("Standings")
                        .HasForeignKey("FootballGroupId");

                    b.HasOne("SOLVORO.Mobile.Data.Entity.MatchRecord", "Home")
                        .WithMany()
                        .HasForeignKey("HomeId");

                    b.HasOne("SOLVORO.Mobile.Data.Entity.MatchRecord", "Overall")
                        .WithMany()
                        .HasForeignKey("OverallId");

                    // The Team navigation lets a standing reach its FootballTeam, while
                    // FootballTeam has no collection of standings.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballTeam", "Team")
                        .WithMany()
                        .HasForeignKey("TeamId");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.RequiredDocument", b =>
                {
                    // Guest.RequiredDocuments is backed by RequiredDocument.GuestId.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.Guest")
                        .WithMany("RequiredDocuments")
                        .HasForeignKey("GuestId");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.SpecialRequirement", b =>
                {
                    // Guest.SpecialRequirements is backed by SpecialRequirement.GuestId.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.Guest")
                        .WithMany("SpecialRequirements")
                        .HasForeignKey("GuestId");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.SurveyQuestion", b =>
                {
                    // SurveyId is required, so the relationship uses cascade delete: deleting a
                    // survey deletes its questions. For example, a survey with 2 questions of 3
                    // options each removes 2 question rows and, through the next cascade, 6 option
                    // rows, 8 dependent rows in all.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.Survey")
                        .WithMany("Questions")
                        .HasForeignKey("SurveyId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.SurveyQuestionOption", b =>
                {
                    // The second link of the cascade chain: deleting a question deletes its
                    // options, and options can reach their question through the SurveyQuestion
                    // navigation.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.SurveyQuestion", "SurveyQuestion")
                        .WithMany("Options")
                        .HasForeignKey("SurveyQuestionId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.Ticket", b =>
                {
                    // Ticket can reach its TicketOwner, but WithMany has no argument, so
                    // TicketOwner has no collection of tickets.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.TicketOwner", "TicketOwner")
                        .WithMany()
                        .HasForeignKey("TicketOwnerId");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.TicketApproval", b =>
                {
                    // TicketApproval reaches its owner through TicketOwner, and the owner lists
                    // approvals as ApprovalResponses, so this relationship can be walked both
                    // ways.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.TicketOwner", "TicketOwner")
                        .WithMany("ApprovalResponses")
                        .HasForeignKey("TicketOwnerId");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.TicketOwner", b =>
                {
                    // TicketOwner reaches its Guest through the Guest navigation; Guest has no
                    // collection of ticket owners, only its other arrangement collections.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.Guest", "Guest")
                        .WithMany()
                        .HasForeignKey("GuestId");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.TravelArrangement", b =>
                {
                    // Guest.TravelArrangements is backed by TravelArrangement.GuestId, the last of
                    // the optional guest relationships in this model.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.Guest")
                        .WithMany("TravelArrangements")
                        .HasForeignKey("GuestId");
                });
#pragma warning restore 612, 618
        }
    }
}
