/*
 * Adds a required integer ShowDirectionType column to the Activities table, filling existing rows
 * with 0, and drops that column again when the migration is rolled back. Up and Down are inverse
 * steps that the EF Core migrations runner calls. BuildTargetModel describes the whole entity
 * model as it stands after Up, and the tooling compares against it when the next migration is
 * created. That model is built in two passes: first each entity's columns, key, indexes and table
 * name, then the relationships between entities, so each HasOne names an entity that is already
 * declared. Entities are referred to by full type-name strings.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using System;

namespace SOLVORO.Mobile.Data.Migrations
{
    /// <summary>
    /// Ties this migration to AppDbContext, so it is only discovered and applied when migrations
    /// run for that context.
    /// </summary>
    [DbContext(typeof(AppDbContext))]
    [Migration("20190219123656_AddDirectionType")]
    public class AddDirectionType : Migration
    {
        /// <summary>
        /// Changes the live schema only; the model snapshot below must describe the same result, or
        /// the next generated migration will repeat or undo this change.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is declared non-nullable, so existing rows need a value; defaultValue 0
            // supplies it. For example, an Activities table holding three rows ends up with
            // ShowDirectionType set to 0 on each of them.
            migrationBuilder.AddColumn<int>(
                name: "ShowDirectionType",
                table: "Activities",
                nullable: false,
                defaultValue: 0);
        }

        /// <summary>
        /// Reverses Up by removing the column, which discards every stored ShowDirectionType value;
        /// running Up again brings the column back with 0 in each row, not the earlier values.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "ShowDirectionType",
                table: "Activities");
        }

        /// <summary>
        /// Rebuilds the full entity model as of this migration, including tables this migration
        /// does not touch, because the tooling diffs against the complete model and not just the
        /// changed parts.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // Records the EF Core product version that built this model as a model annotation; it
            // has no effect on the schema.
            modelBuilder
                .HasAnnotation("ProductVersion", "2.2.1-servicing-10028");

            // First pass: for each entity, declares its scalar columns, primary key, indexes and
            // table name. Relationships are added in the second pass further down, after every
            // entity type they refer to has been declared.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.AccommodationArrangement", b =>
                {
                    // Each entity in this model has an int Id key marked ValueGeneratedOnAdd, so
                    // the database assigns the value when a row is inserted and the application
                    // does not set it.
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int>("AccommodationType");

                    b.Property<DateTime>("ArrivalTime");

                    b.Property<string>("BookingReference");

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<DateTime>("DepartureTime");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<string>("Group");

                    // Nullable foreign-key column, wired to Guest in the relationship pass; null
                    // means the row is not linked to any guest.
                    b.Property<int?>("GuestId");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.Property<string>("LoyaltyScheme");

                    b.Property<string>("LoyaltySchemeIdentifier");

                    b.Property<string>("Name");

                    // TotalCost is held as a string here, not as a numeric type, so the database
                    // stores it as text.
                    b.Property<string>("TotalCost");

                    // Each entity also carries CreatedDate, LastUpdatedDate, Culture,
                    // ExternalReference and an EventUserId int, declared as plain columns with no
                    // relationship behind them.
                    b.HasKey("Id");

                    // Index on the foreign-key column, so fetching the arrangements for a given
                    // guest does not scan the whole table.
                    b.HasIndex("GuestId");

                    // The table name given here must match the name in the database; if an entity
                    // configuration changes it, the next migration will emit a table rename.
                    b.ToTable("AccommodationArrangement");
                });

            // Activity is the entity whose table, Activities, receives the column that Up adds.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.Activity", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    // ActivityTimeType and ActivityType are stored as plain int columns; nothing
                    // in this model limits the values they can take.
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

                    b.Property<bool>("IsHost");

                    b.Property<bool>("IsPublic");

                    // IsRestrictedCapacity and Capacity are independent columns; the model does
                    // not link one to the other.
                    b.Property<bool>("IsRestrictedCapacity");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.Property<string>("Location");

                    b.Property<string>("LocationExternalReference");

                    b.Property<string>("Name");

                    // This is the column Up adds. Keeping it in the snapshot is what stops the
                    // next migration from trying to add it a second time; removing it here would
                    // produce a duplicate AddColumn.
                    b.Property<int>("ShowDirectionType");

                    b.Property<DateTime>("StartDate");

                    b.HasKey("Id");

                    // Index on GuestId, the nullable key that the relationship pass links to
                    // Guest's Activities collection.
                    b.HasIndex("GuestId");

                    // Activities is the table name that both AddColumn and DropColumn above refer
                    // to, so the three must stay in step.
                    b.ToTable("Activities");
                });

            // ActivityGuestList points to one Activity through ActivtyId. Activity has no
            // collection pointing back.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.ActivityGuestList", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    // This foreign-key name pairs with the navigation name "Activty" in the
                    // relationship pass; the two spellings must stay identical for EF to connect
                    // them.
                    b.Property<int?>("ActivtyId");

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.HasKey("Id");

                    // Index on the Activity link, used when looking up an activity's guest lists.
                    b.HasIndex("ActivtyId");

                    b.ToTable("ActivityGuestLists");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.ActivityGuestListItem", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    // Nullable link to the parent ActivityGuestList, whose Guests collection holds
                    // these items.
                    b.Property<int?>("ActivityGuestListId");

                    // Nullable date, so an item can be stored with no CheckedIn value at all.
                    b.Property<DateTime?>("CheckedIn");

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<string>("FirstName");

                    b.Property<string>("GuestEventExternalReference");

                    b.Property<string>("GuestExternalReference");

                    // IsPendingSend is a plain bool column; Ticket has a column of the same name.
                    b.Property<bool>("IsPendingSend");

                    b.Property<string>("LastName");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.Property<string>("Title");

                    b.HasKey("Id");

                    // Index on the list link, used when loading the Guests collection of one list.
                    b.HasIndex("ActivityGuestListId");

                    b.ToTable("ActivityGuestListItem");
                });

            // Contact rows belong to a ContactList through ContactListId and appear in that list's
            // Contacts collection.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.Contact", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Company");

                    // Nullable, so a contact can exist without any list.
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

            // ContactList is only a principal in this model: it holds no foreign keys, and its
            // EventId is a plain int column with no relationship.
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

                    // HasMaxLength(255) limits the Name column to 255 characters where the
                    // database provider enforces lengths.
                    b.Property<string>("Name")
                        .HasMaxLength(255);

                    // PermisssionId is a plain int column with no relationship; the name is used
                    // exactly as spelled.
                    b.Property<int>("PermisssionId");

                    // PublishDate is nullable, so a list can exist with no publish date.
                    b.Property<DateTime?>("PublishDate");

                    b.Property<string>("Version");

                    b.HasKey("Id");

                    b.ToTable("ContactList");
                });

            // CurrencyRate stands alone, with no relationships.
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

                    // Rate is a decimal, so it is stored as a decimal type rather than as a
                    // floating-point number.
                    b.Property<decimal>("Rate");

                    b.Property<string>("Symbol");

                    b.HasKey("Id");

                    b.ToTable("CurrencyRates");
                });

            // CustomContent has the same column set as ContactList and is the principal for
            // CustomContentSection through its Sections collection.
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

                    // Same 255-character limit as ContactList's Name.
                    b.Property<string>("Name")
                        .HasMaxLength(255);

                    b.Property<int>("PermisssionId");

                    b.Property<DateTime?>("PublishDate");

                    b.Property<string>("Version");

                    b.HasKey("Id");

                    b.ToTable("CustomContents");
                });

            // CustomContentSection hangs off CustomContent through the nullable CustomContentId.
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

                    // Order is a plain int; the database does not require it to be unique or
                    // contiguous within one CustomContent.
                    b.Property<int>("Order");

                    b.Property<string>("UploadedFileUrl");

                    b.HasKey("Id");

                    b.HasIndex("CustomContentId");

                    b.ToTable("CustomContentSection");
                });

            // EventPolicy stands alone; EventId is a plain column, not a foreign key.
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

                    // Name is limited to 50 characters, shorter than the 255 used on ContactList
                    // and CustomContent.
                    b.Property<string>("Name")
                        .HasMaxLength(50);

                    b.Property<int>("PolicyType");

                    b.Property<string>("Text");

                    b.HasKey("Id");

                    b.ToTable("Policies");
                });

            // EventUser stands alone and has its own EventUserId column in addition to its Id key.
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

            // FAQ stands alone; Order is a plain int column.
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

            // FootballGroup sits under FootballTournament through its Groups collection and is the
            // principal for FootballTeamStanding through Standings.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballGroup", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventUserId");

                    // ExternalId is a non-nullable int held alongside the string
                    // ExternalReference; the football entities carry both.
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

            // FootballMatch has six nullable foreign keys (tournament, group, home team, stadium,
            // stage, visitor team), each of which gets its own index below.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballMatch", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    // CurrentMinute is nullable, while HomeScore and VisitorScore are not, so a
                    // match row always holds two scores but may hold no minute.
                    b.Property<int?>("CurrentMinute");

                    b.Property<int>("EventUserId");

                    b.Property<int>("ExternalId");

                    b.Property<string>("ExternalReference");

                    b.Property<string>("ExtraTimeScore");

                    b.Property<int?>("FootballTournamentId");

                    b.Property<string>("FullTimeScore");

                    b.Property<int?>("GroupId");

                    b.Property<string>("HalfTimeScore");

                    // The penalty scores are nullable ints, unlike HomeScore and VisitorScore.
                    b.Property<int?>("HomePenaltyScore");

                    b.Property<int>("HomeScore");

                    b.Property<string>("HomeTeamFormation");

                    // HomeTeamId and VisitorTeamId both point to FootballTeam, which is why the
                    // relationship pass needs a distinct navigation name for each of them.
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

                    // One index per foreign-key column, so filtering matches by any one related
                    // row uses an index.
                    b.HasIndex("FootballTournamentId");

                    b.HasIndex("GroupId");

                    b.HasIndex("HomeTeamId");

                    b.HasIndex("StadiumId");

                    b.HasIndex("StageId");

                    b.HasIndex("VisitorTeamId");

                    b.ToTable("FootballMatches");
                });

            // FootballMatchEvent rows form the Events collection of a FootballMatch.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballMatchEvent", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    // ExternalTeamId is a plain int with no relationship to FootballTeam in this
                    // model.
                    b.Property<int>("ExternalTeamId");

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

            // FootballMatchLineup links to a match through its Lineups collection and also to a
            // FootballTeam through the Team navigation.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballMatchLineup", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    // ExternalTeamId is a plain column, kept apart from the TeamId foreign key
                    // further down.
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

                    // Index on TeamId, the key behind the Team navigation.
                    b.HasIndex("TeamId");

                    b.ToTable("FootballMatchLineup");
                });

            // FootballStadium holds no foreign keys and is referenced only by FootballMatch
            // through the Stadium navigation.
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

            // FootballStage sits under FootballTournament through its Stages collection and is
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

                    // This table name is what the database uses for FootballStage rows; changing
                    // it in the entity configuration would make the next migration rename the
                    // table.
                    b.ToTable("FootballStandings");
                });

            // FootballTeam sits under FootballTournament through Teams and is referenced without
            // an inverse collection by matches, lineups and standings.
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

            // FootballTeamStanding refers to MatchRecord three times (Away, Home, Overall), to a
            // FootballTeam, and to a FootballGroup through its Standings collection.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballTeamStanding", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    // AwayId, HomeId and OverallId are separate nullable keys to MatchRecord, so
                    // each standing can hold up to three distinct records.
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

                    b.Property<int>("Points");

                    b.Property<int>("Position");

                    b.Property<int?>("TeamId");

                    b.HasKey("Id");

                    // Each of the five foreign keys on this entity has its own index.
                    b.HasIndex("AwayId");

                    b.HasIndex("FootballGroupId");

                    b.HasIndex("HomeId");

                    b.HasIndex("OverallId");

                    b.HasIndex("TeamId");

                    b.ToTable("FootballTeamStanding");
                });

            // FootballTournament is the principal for groups, matches, stages and teams through
            // four collections, and it holds no foreign keys of its own.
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

            // Guest is the principal for AccommodationArrangements, Activities and
            // TravelArrangements through collections, and for TicketOwner through a reference that
            // has no inverse.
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

                    b.Property<string>("FilghtNumber");

                    b.Property<string>("FirstName");

                    // HomeCurrency, HomeTimezone and MeasurementPreference are free strings;
                    // nothing in this model ties HomeCurrency to CurrencyRate.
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

            // GuestType stands alone; TicketOwner stores a GuestTypeId but no relationship is
            // declared to this entity.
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

            // Location stands alone; no other entity links to it, and Activity's Location column
            // is a string.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.Location", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Address1");

                    b.Property<string>("Address2");

                    // Altitude is a double, while Latitude and Longitude are decimals, so the
                    // coordinates and altitude map to different column types.
                    b.Property<double>("Altitude");

                    b.Property<string>("City");

                    b.Property<string>("Country");

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<string>("Facebook");

                    // GeofenceNotificationCount is a required int, while LastGeofenceNotification
                    // is nullable and can stay empty when no time is stored.
                    b.Property<int>("GeofenceNotificationCount");

                    b.Property<string>("HeroImageUrl");

                    b.Property<bool>("IsGeoLocation");

                    b.Property<DateTime?>("LastGeofenceNotification");

                    b.Property<DateTime>("LastUpdatedDate");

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

            // MatchRecord holds only counters and is referenced by FootballTeamStanding through
            // three separate relationships, none of which has an inverse collection here.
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

            // MenuItem stands alone; EntityExternalReference is a string, not a foreign key.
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

            // Message stands alone; ArchiveDate and ReadDate are nullable, so either can be empty.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.Message", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime?>("ArchiveDate");

                    b.Property<string>("Body");

                    // Category, From and To are each limited to 255 characters and Subject to 500,
                    // while Body has no limit.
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

            // Note stands alone; DeleteDate is nullable, and Title has the same 500-character
            // limit as Message's Subject.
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

            // SocialFeedContent stands alone; SocialFeedType is a plain int column.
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

            // Ticket refers to one TicketOwner through TicketOwnerId, and TicketOwner has no
            // collection of tickets in return.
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

                    // TicketCategory (string) and TicketCategoryId (nullable int) are both plain
                    // columns; no relationship is declared for TicketCategoryId.
                    b.Property<string>("TicketCategory");

                    b.Property<int?>("TicketCategoryId");

                    b.Property<string>("TicketNumber");

                    b.Property<int?>("TicketOwnerId");

                    // TicketStatus is a required int, while EventId is a required int column that
                    // is not a foreign key.
                    b.Property<int>("TicketStatus");

                    b.HasKey("Id");

                    b.HasIndex("TicketOwnerId");

                    b.ToTable("Tickets");
                });

            // TicketApproval refers to TicketOwner, which lists these rows in its
            // ApprovalResponses collection.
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

            // TicketOwner is a dependent of Guest and the principal for Ticket and TicketApproval.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.TicketOwner", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Address");

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    // DOB is a non-nullable DateTime, so each owner row must store a date.
                    b.Property<DateTime>("DOB");

                    b.Property<int>("EventId");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<string>("FanId");

                    b.Property<int?>("GuestId");

                    // GuestTypeId is required but is not a foreign key; GuestTypeName is stored
                    // alongside it as a separate string.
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

            // TranslatedPhrase stands alone and maps to the Phrases table.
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

            // TravelArrangement is a dependent of Guest through GuestId and appears in the Guest's
            // TravelArrangements collection.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.TravelArrangement", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    // The scheduled ArrivalTime and DepartureTime are required, while the actual
                    // and estimated times are nullable and can be left empty.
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

                    // EstimatedTravelDuration is a nullable TimeSpan, so the provider maps it to
                    // its own time-interval column type.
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

                    // TravelType is a plain int column, like the other type fields in this model.
                    b.Property<int>("TravelType");

                    b.HasKey("Id");

                    b.HasIndex("GuestId");

                    b.ToTable("TravelArrangement");
                });

            // Second pass: relationships only. Each HasOne names its principal entity by the same
            // type string used in the first pass; the key columns were declared there.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.AccommodationArrangement", b =>
                {
                    // HasOne with no navigation name means the arrangement has no reference back
                    // to its guest; WithMany names Guest's collection, and GuestId is the key that
                    // backs it. Because GuestId is nullable, the relationship is optional.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.Guest")
                        .WithMany("AccommodationArrangements")
                        .HasForeignKey("GuestId");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.Activity", b =>
                {
                    // Same optional link as above, filling Guest's Activities collection from
                    // Activity.GuestId.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.Guest")
                        .WithMany("Activities")
                        .HasForeignKey("GuestId");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.ActivityGuestList", b =>
                {
                    // The navigation name "Activty" must match the ActivtyId column; WithMany()
                    // with no argument means Activity has no collection of guest lists.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.Activity", "Activty")
                        .WithMany()
                        .HasForeignKey("ActivtyId");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.ActivityGuestListItem", b =>
                {
                    // Items point to a guest list, which exposes them as Guests; the items carry
                    // no reference back to the list.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.ActivityGuestList")
                        .WithMany("Guests")
                        .HasForeignKey("ActivityGuestListId");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.Contact", b =>
                {
                    // Contacts link to a list through ContactListId; the list exposes them as
                    // Contacts.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.ContactList")
                        .WithMany("Contacts")
                        .HasForeignKey("ContactListId");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.CustomContentSection", b =>
                {
                    // Sections attach to CustomContent through CustomContentId and appear in its
                    // Sections collection.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.CustomContent")
                        .WithMany("Sections")
                        .HasForeignKey("CustomContentId");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballGroup", b =>
                {
                    // Groups appear in the tournament's Groups collection; FootballMatch also
                    // refers to a group through its Group navigation below.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballTournament")
                        .WithMany("Groups")
                        .HasForeignKey("FootballTournamentId");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballMatch", b =>
                {
                    // The tournament link fills its Matches collection; the five relationships
                    // after it each have a navigation on the match but no collection on the other
                    // side.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballTournament")
                        .WithMany("Matches")
                        .HasForeignKey("FootballTournamentId");

                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballGroup", "Group")
                        .WithMany()
                        .HasForeignKey("GroupId");

                    // HomeTeam and VisitorTeam both point to FootballTeam, and EF cannot pair two
                    // such relationships by convention, so each one names its navigation and its
                    // foreign key explicitly.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballTeam", "HomeTeam")
                        .WithMany()
                        .HasForeignKey("HomeTeamId");

                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballStadium", "Stadium")
                        .WithMany()
                        .HasForeignKey("StadiumId");

                    // Stage points to FootballStage, which separately belongs to a tournament; the
                    // model does not require the match and its stage to share a tournament.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballStage", "Stage")
                        .WithMany()
                        .HasForeignKey("StageId");

                    // Second relationship to FootballTeam, kept apart from HomeTeam by its own
                    // navigation and key column.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballTeam", "VisitorTeam")
                        .WithMany()
                        .HasForeignKey("VisitorTeamId");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballMatchEvent", b =>
                {
                    // Events attach to a match through FootballMatchId and fill its Events
                    // collection.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballMatch")
                        .WithMany("Events")
                        .HasForeignKey("FootballMatchId");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballMatchLineup", b =>
                {
                    // A lineup belongs to a match through the Lineups collection and separately
                    // names its team through Team; the two keys are independent.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballMatch")
                        .WithMany("Lineups")
                        .HasForeignKey("FootballMatchId");

                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballTeam", "Team")
                        .WithMany()
                        .HasForeignKey("TeamId");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballStage", b =>
                {
                    // Stages appear in the tournament's Stages collection.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballTournament")
                        .WithMany("Stages")
                        .HasForeignKey("FootballTournamentId");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballTeam", b =>
                {
                    // Teams appear in the tournament's Teams collection; matches, lineups and
                    // standings point to a team with no collection in return.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballTournament")
                        .WithMany("Teams")
                        .HasForeignKey("FootballTournamentId");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballTeamStanding", b =>
                {
                    // Away, Home and Overall each point to a different MatchRecord row through
                    // their own key column, so a standing can refer to three records at once.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.MatchRecord", "Away")
                        .WithMany()
                        .HasForeignKey("AwayId");

                    // The group link has no navigation on the standing, only the group's Standings
                    // collection.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballGroup")
                        .WithMany("Standings")
                        .HasForeignKey("FootballGroupId");

                    b.HasOne("SOLVORO.Mobile.Data.Entity.MatchRecord", "Home")
                        .WithMany()
                        .HasForeignKey("HomeId");

                    b.HasOne("SOLVORO.Mobile.Data.Entity.MatchRecord", "Overall")
                        .WithMany()
                        .HasForeignKey("OverallId");

                    // Team points to FootballTeam, which has no collection of standings.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballTeam", "Team")
                        .WithMany()
                        .HasForeignKey("TeamId");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.Ticket", b =>
                {
                    // Ticket has a TicketOwner navigation, but TicketOwner has no collection of
                    // tickets.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.TicketOwner", "TicketOwner")
                        .WithMany()
                        .HasForeignKey("TicketOwnerId");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.TicketApproval", b =>
                {
                    // Unlike Ticket, this relationship is mapped from both sides: TicketApproval
                    // has TicketOwner, and TicketOwner has ApprovalResponses.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.TicketOwner", "TicketOwner")
                        .WithMany("ApprovalResponses")
                        .HasForeignKey("TicketOwnerId");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.TicketOwner", b =>
                {
                    // TicketOwner refers to a Guest through the Guest navigation, while Guest has
                    // no collection of ticket owners, unlike its arrangement and activity
                    // collections.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.Guest", "Guest")
                        .WithMany()
                        .HasForeignKey("GuestId");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.TravelArrangement", b =>
                {
                    // Last relationship: TravelArrangement.GuestId fills Guest's
                    // TravelArrangements collection, with no reference navigation on the
                    // arrangement.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.Guest")
                        .WithMany("TravelArrangements")
                        .HasForeignKey("GuestId");
                });
#pragma warning restore 612, 618
        }
    }
}
