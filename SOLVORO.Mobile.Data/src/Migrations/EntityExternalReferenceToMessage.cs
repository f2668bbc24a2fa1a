/*
 * Adds a nullable text column, EntityExternalReference, to the Messages table and removes it again
 * on rollback, as one step in the migration history of AppDbContext. The migrator runs Up when it
 * moves a database forward past this step and Down when it moves the database back before it.
 * BuildTargetModel describes the whole model the context has once Up has run. It first defines
 * forty entity types by name, with their columns, keys, indexes and table names, and then adds the
 * foreign-key relationships between them in a second pass. The Message entity in that model
 * already carries the column that Up adds, so the schema change and the described model agree.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;

namespace SOLVORO.Mobile.Data.Migrations
{
    /// <summary>
    /// Binds this migration to AppDbContext, so the migrations tooling applies it only to that
    /// context's database and not to any other context in the same assembly.
    /// </summary>
    [DbContext(typeof(AppDbContext))]

    [Migration("20190627082228_EntityExternalReferenceToMessage")]
    public class EntityExternalReferenceToMessage : Migration
    {
        /// <summary>
        /// Moves the schema forward. This single column addition is all that separates the previous
        /// model from the one described in BuildTargetModel.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Because the column is nullable, rows already in Messages get NULL and no default
            // value is needed. For example, a message stored before this step reads back with
            // EntityExternalReference null until something writes it. No maximum length is passed,
            // which matches the Message entity below, where this property has no HasMaxLength.
            migrationBuilder.AddColumn<string>(
                name: "EntityExternalReference",
                table: "Messages",
                nullable: true);
        }

        /// <summary>
        /// Reverses Up. When several migrations are rolled back together, their Down methods run in
        /// descending ID order, so this one runs only after every later migration has been undone.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards whatever values it held. If Up is run again afterwards,
            // every existing message comes back with NULL in this column, not its earlier value.
            migrationBuilder.DropColumn(
                name: "EntityExternalReference",
                table: "Messages");
        }

        /// <summary>
        /// Gives the model as it stands after Up. Entities are named by string rather than by CLR
        /// type, so this description does not depend on the entity classes as they exist today.
        /// Each Entity block lists properties, the key, indexes and the table name, and the
        /// relationships follow in a second group of Entity calls further down.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // Stores the library version string as an annotation on the model. It adds no table or
            // column to the schema.
            modelBuilder
                .HasAnnotation("ProductVersion", "2.2.4-servicing-10062");

            // Accommodation rows for a guest, kept in the AccommodationArrangement table. GuestId
            // is the only relationship column here, and its foreign key to Guest is declared in
            // the second pass. TotalCost is stored as text, so no numeric conversion happens at
            // this layer.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.AccommodationArrangement", b =>
                {
                    // Every entity in this model uses an int Id key that the database generates on
                    // insert. A new row is saved with Id left at 0, and the generated value is
                    // read back once the save completes.
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int>("AccommodationType");

                    b.Property<DateTime>("ArrivalTime");

                    b.Property<string>("BookingReference");

                    // CreatedDate, Culture, EventUserId, ExternalReference, IsPolicyAccepted and
                    // LastUpdatedDate recur in every entity of this model. The DateTime, int and
                    // bool ones map to non-nullable columns, and the strings to nullable ones.
                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<DateTime>("DepartureTime");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<string>("Group");

                    // An int? foreign key makes the link to Guest optional, so an arrangement can
                    // be stored with no guest at all.
                    b.Property<int?>("GuestId");

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.Property<string>("LoyaltyScheme");

                    b.Property<string>("LoyaltySchemeIdentifier");

                    b.Property<string>("Name");

                    b.Property<string>("TotalCost");

                    b.HasKey("Id");

                    // Each HasIndex in this model sits on a foreign-key column that gets a
                    // relationship in the second pass, and each such column has one. Lookups from
                    // a guest to its arrangements can therefore use this index.
                    b.HasIndex("GuestId");

                    // Table names here do not follow one pattern: this one is singular, while
                    // Activities is plural. Raw SQL must use the exact name given in each ToTable
                    // call.
                    b.ToTable("AccommodationArrangement");
                });

            // Activities hold schedule, capacity and reminder settings and can belong to a guest
            // through the optional GuestId. StartDate and EndDate are required DateTime columns,
            // while Timezone is free text beside them.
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

                    // Activity carries both ExternalReference and ExternalSystemReference as
                    // separate nullable text columns. Neither one is a key or has an index.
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

                    // This is plain text, not a foreign key. Nothing in the relationships links an
                    // activity to a row in Locations, so the two stay consistent only by matching
                    // values.
                    b.Property<string>("LocationExternalReference");

                    b.Property<string>("Name");

                    // This is a non-nullable int, so an activity stored without a reminder setting
                    // holds 0 here rather than NULL.
                    b.Property<int>("ReminderNotificationInMinutes");

                    b.Property<string>("ReminderText");

                    b.Property<int>("ShowDirectionType");

                    b.Property<DateTime>("StartDate");

                    b.Property<string>("Timezone");

                    b.HasKey("Id");

                    b.HasIndex("GuestId");

                    b.ToTable("Activities");
                });

            // A guest list attached to one activity. The Activity side declares no collection, so
            // lists are reached from the list to the activity through the reference navigation
            // named Activty, not the other way round.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.ActivityGuestList", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    // This is nullable, so a guest list can exist without an activity. The
                    // relationship that uses this column is declared in the second pass under the
                    // same property name.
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

            // Entries of a guest list, linked to their list by the optional ActivityGuestListId.
            // The list side exposes them as the collection named Guests.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.ActivityGuestListItem", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int?>("ActivityGuestListId");

                    // A nullable DateTime, so an entry can exist with no check-in recorded. The
                    // model does not tie this value to IsPendingSend.
                    b.Property<DateTime?>("CheckedIn");

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<string>("FirstName");

                    // GuestEventExternalReference and GuestExternalReference are text values, not
                    // foreign keys to the Guests table. A guest-list entry therefore does not
                    // depend on a Guest row existing locally.
                    b.Property<string>("GuestEventExternalReference");

                    b.Property<string>("GuestExternalReference");

                    b.Property<bool>("IsPendingSend");

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<string>("LastName");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.Property<string>("Title");

                    b.HasKey("Id");

                    b.HasIndex("ActivityGuestListId");

                    b.ToTable("ActivityGuestListItem");
                });

            // A single contact, linked to its list through the optional ContactListId. ContactList
            // exposes these rows as the collection named Contacts.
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

            // A contact list with its own publishing fields. EventId and PermisssionId are plain
            // non-nullable ints with no relationship. PublishDate is nullable, and Version is
            // stored as text.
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

                    // Caps Name at 255 characters in the column definition, and the provider
                    // enforces the limit where it supports one. CustomContent uses the same limit
                    // for its Name.
                    b.Property<string>("Name")
                        .HasMaxLength(255);

                    b.Property<int>("PermisssionId");

                    b.Property<DateTime?>("PublishDate");

                    b.Property<string>("Version");

                    b.HasKey("Id");

                    b.ToTable("ContactList");
                });

            // Currency rates kept as standalone rows with no relationships. BaseCurrency and
            // Symbol are free text, and nothing constrains them to a fixed list of codes.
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

                    // Rate is a non-nullable decimal with no precision configured, so the
                    // provider's default decimal mapping applies.
                    b.Property<decimal>("Rate");

                    b.Property<string>("Symbol");

                    b.HasKey("Id");

                    b.ToTable("CurrencyRates");
                });

            // Custom content carries the same publishing fields as ContactList: EventId, a Name
            // capped at 255, PermisssionId, PublishDate and a text Version. Its sections point
            // back to it through CustomContentSection.CustomContentId.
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

            // A section of custom content, linked through the optional CustomContentId.
            // CustomContent exposes these rows as the collection named Sections.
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

                    // Order is a plain required int. The model sets no unique index on it, so two
                    // sections of the same content can share an order value.
                    b.Property<int>("Order");

                    b.Property<string>("UploadedFileUrl");

                    b.HasKey("Id");

                    b.HasIndex("CustomContentId");

                    b.ToTable("CustomContentSection");
                });

            // Dashboard widgets, stored in the table named Widgets. They have no relationships,
            // and Order and Type are required ints.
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

                    b.ToTable("Widgets");
                });

            // Event policies, stored in the table named Policies. Name is capped at 50 characters,
            // and Text has no length limit.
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

                    b.Property<string>("Name")
                        .HasMaxLength(50);

                    b.Property<int>("PolicyType");

                    b.Property<string>("Text");

                    b.HasKey("Id");

                    b.ToTable("Policies");
                });

            // Event users, stored in EventUsers. Like every other entity, this one also carries an
            // EventUserId column. None of the relationships in this model use EventUserId, so the
            // value in other tables is an unconstrained int, not a foreign key to this table.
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

            // Question and answer pairs, stored in the table named FAQs. They are ordered by the
            // required Order int and have no relationships.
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

            // A group inside a tournament, linked by the optional FootballTournamentId. It is the
            // principal for FootballTeamStanding rows through the collection named Standings.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballGroup", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventUserId");

                    // ExternalId is a required int with no index or uniqueness rule, so duplicate
                    // external ids are not rejected by the schema.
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

            // A match, with six optional foreign keys: tournament, group, home team, stadium,
            // stage and visitor team. Each of these is indexed and declared in the second pass.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballMatch", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    // CurrentMinute is nullable, unlike Minute on FootballMatchEvent, so a match
                    // row can exist without a current minute.
                    b.Property<int?>("CurrentMinute");

                    b.Property<int>("EventUserId");

                    b.Property<int>("ExternalId");

                    b.Property<string>("ExternalReference");

                    b.Property<string>("ExtraTimeScore");

                    b.Property<int?>("FootballTournamentId");

                    b.Property<string>("FullTimeScore");

                    b.Property<int?>("GroupId");

                    b.Property<string>("HalfTimeScore");

                    // The penalty scores are nullable, while HomeScore and VisitorScore are
                    // required ints. A match with no shoot-out therefore stores NULL for both
                    // penalty values but still has 0 or more for the main scores.
                    b.Property<int?>("HomePenaltyScore");

                    b.Property<int>("HomeScore");

                    b.Property<string>("HomeTeamFormation");

                    // HomeTeamId and VisitorTeamId both point at FootballTeam, which gives two
                    // separate relationships to the same table. Each has its own index and its own
                    // navigation, HomeTeam or VisitorTeam.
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

                    b.HasKey("Id");

                    b.HasIndex("FootballTournamentId");

                    b.HasIndex("GroupId");

                    b.HasIndex("HomeTeamId");

                    b.HasIndex("StadiumId");

                    b.HasIndex("StageId");

                    b.HasIndex("VisitorTeamId");

                    b.ToTable("FootballMatches");
                });

            // A single event within a match, linked through the optional FootballMatchId.
            // FootballMatch exposes these rows as the collection named Events.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballMatchEvent", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    // ExternalTeamId is a plain required int, not a foreign key to FootballTeams,
                    // so it is not checked against any team row.
                    b.Property<int>("ExternalTeamId");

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

            // A lineup entry for a match. Unlike FootballMatchEvent, it holds a real TeamId
            // foreign key to FootballTeam alongside the plain ExternalTeamId int.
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

            // Stadiums have no foreign keys of their own. FootballMatch refers to them through
            // StadiumId, and the stadium side has no collection.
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

            // A tournament stage, linked through the optional FootballTournamentId.
            // FootballTournament exposes these rows as the collection named Stages.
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

                    // Raw SQL for this entity must use the table name FootballStandings, while
                    // FootballTeamStanding rows are kept in a table named FootballTeamStanding.
                    b.ToTable("FootballStandings");
                });

            // Teams are the principal for four relationships that have no inverse collection:
            // HomeTeam and VisitorTeam on matches, Team on lineups and Team on standings. The only
            // collection that includes them is Teams on FootballTournament.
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

            // One team's standing in a group. Its three optional links to MatchRecord, named Away,
            // Home and Overall, each have their own index and foreign key.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballTeamStanding", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    // AwayId, HomeId and OverallId all reference MatchRecord. A standing can
                    // therefore hold three separate record rows, and any of the three can be NULL.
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

            // The tournament has no foreign keys itself. It is the principal for the collections
            // Groups, Matches, Stages and Teams declared in the second pass.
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

            // Guests are the principal for the collections AccommodationArrangements, Activities,
            // RequiredDocuments, SpecialRequirements and TravelArrangements. TicketOwner also
            // points here, but Guest declares no collection for it.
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

                    // SubscriptionExternalReference and UserExternalReference are text columns, as
                    // they are on EventUser. No relationship links a guest to an EventUser row.
                    b.Property<string>("SubscriptionExternalReference");

                    b.Property<string>("Title");

                    b.Property<string>("UserExternalReference");

                    b.HasKey("Id");

                    b.ToTable("Guests");
                });

            // Guest types are standalone rows with a required EventId. TicketOwner stores a
            // GuestTypeId, but no relationship connects the two tables.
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

            // Locations have no relationships. Activity refers to a location only through the text
            // value LocationExternalReference.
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

                    b.Property<string>("Description");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<string>("Facebook");

                    // GeofenceNotificationCount is required, while LastGeofenceNotification is
                    // nullable. A location that has never notified therefore stores 0 and NULL.
                    b.Property<int>("GeofenceNotificationCount");

                    b.Property<string>("HeroImageUrl");

                    b.Property<bool>("IsGeoLocation");

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<DateTime?>("LastGeofenceNotification");

                    b.Property<DateTime>("LastUpdatedDate");

                    // Latitude and Longitude are decimals with no precision set, while Altitude is
                    // a double, so the three coordinates use different numeric column types.
                    b.Property<decimal>("Latitude");

                    b.Property<string>("LocalHeroImagePath");

                    b.Property<int>("LocationType");

                    b.Property<decimal>("Longitude");

                    b.Property<string>("Name");

                    b.Property<string>("Postcode");

                    b.Property<int>("ShowDirectionType");

                    b.Property<string>("Telephone");

                    b.Property<string>("Twitter");

                    b.Property<string>("Website");

                    b.Property<string>("What3Words");

                    b.HasKey("Id");

                    b.ToTable("Locations");
                });

            // A win, draw and loss record. FootballTeamStanding references it three times and
            // keeps no collection back to it.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.MatchRecord", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    // Difference is a stored column. Nothing in this model derives it from
                    // GoalsScored and GoalsAgainst, so values of 7 and 3 do not force it to 4.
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

            // Menu items already have an EntityExternalReference column in this model. This
            // migration changes only Messages, so the MenuItems table is left as it was.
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

            // Messages, stored in the Messages table that Up alters. Category, From and To are
            // capped at 255 characters and Subject at 500. ArchiveDate and ReadDate are nullable.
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

                    // This is the property that Up adds as a column. It is nullable and has no
                    // length limit, matching the AddColumn call.
                    b.Property<string>("EntityExternalReference");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    // From and To share the 255-character limit with Category. Body has no limit.
                    b.Property<string>("From")
                        .HasMaxLength(255);

                    b.Property<bool>("IsPolicyAccepted");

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

            // Notes, stored in the Notes table. Title is capped at 500 characters, and DeleteDate
            // is nullable, so a note can be stored with no delete date set.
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

            // A document required of a guest, linked through the optional GuestId. Name is capped
            // at 50 characters and UploadedFileUri at 500.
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

                    // UploadDate is nullable, so a required document can be stored before any file
                    // is uploaded. The model does not link this value to UploadedFileUri.
                    b.Property<DateTime?>("UploadDate");

                    b.Property<string>("UploadedFileUri")
                        .HasMaxLength(500);

                    b.HasKey("Id");

                    b.HasIndex("GuestId");

                    b.ToTable("RequiredDocuments");
                });

            // Social feed items, stored in the table named SocialFeedItems. ContentDate is
            // required, and SocialFeedType is a required int.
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

            // A special requirement for a guest, linked through the optional GuestId. Its
            // UploadDate is nullable, as it is on RequiredDocument.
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

            // Surveys keep Version as an int, whereas ContactList and CustomContent store Version
            // as text. AvailableFromDate, CompleteDate and ExpiryDate are all nullable.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.Survey", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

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

                    b.Property<int>("Version");

                    b.HasKey("Id");

                    b.ToTable("Surveys");
                });

            // A survey question. It holds the required side of a cascading relationship to Survey,
            // and its options depend on it in the same way.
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

                    // SurveyId is a non-nullable int, so every question must belong to a survey.
                    // This is what makes the relationship declared in the second pass required
                    // rather than optional.
                    b.Property<int>("SurveyId");

                    // TaxonomyTermId is nullable and takes part in no relationship, so its value
                    // is not checked against any table.
                    b.Property<int?>("TaxonomyTermId");

                    b.Property<int>("Type");

                    b.HasKey("Id");

                    b.HasIndex("SurveyId");

                    b.ToTable("SurveyQuestion");
                });

            // An answer option for a question. SurveyQuestionId is a non-nullable int, so an
            // option cannot exist without its question.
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

            // Tickets can link to a TicketOwner through the optional TicketOwnerId. EventId is a
            // required plain int with no relationship.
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

                    // TicketCategory is text and TicketCategoryId is a nullable int. Neither is a
                    // foreign key, so they are not checked against each other or against any
                    // table.
                    b.Property<string>("TicketCategory");

                    b.Property<int?>("TicketCategoryId");

                    b.Property<string>("TicketNumber");

                    b.Property<int?>("TicketOwnerId");

                    b.Property<int>("TicketStatus");

                    b.HasKey("Id");

                    b.HasIndex("TicketOwnerId");

                    b.ToTable("Tickets");
                });

            // An approval response for a ticket owner. TicketOwner exposes these rows as the
            // collection named ApprovalResponses.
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

            // Ticket owners optionally point to a Guest through GuestId. Guest declares no
            // collection back to them.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.TicketOwner", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Address");

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    // DOB is a non-nullable DateTime, so an owner saved without a date of birth
                    // stores DateTime's default value, not NULL.
                    b.Property<DateTime>("DOB");

                    b.Property<int>("EventId");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<string>("FanId");

                    b.Property<int?>("GuestId");

                    // GuestTypeId is a required int but no relationship is declared for it, and
                    // GuestTypeName is stored beside it as text.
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

            // Translated phrases, stored in the table named Phrases. They have no relationships,
            // and Audio is kept as a text column.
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

            // Travel legs for a guest, linked through the optional GuestId. ArrivalTime and
            // DepartureTime are required, while the actual and estimated times are nullable.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.TravelArrangement", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime?>("ActualArrivalTime");

                    b.Property<DateTime?>("ActualDepartureTime");

                    b.Property<string>("AirlineLogoPath");

                    b.Property<string>("ArrivalStationCode");

                    b.Property<string>("ArrivalStationDescription");

                    b.Property<DateTime>("ArrivalTime");

                    // ArrivalTimezone and DepartureTimezone are capped at 50 characters. The times
                    // themselves are plain DateTime columns with no offset stored.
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

                    // EstimatedTravelDuration is a nullable TimeSpan, so the column can be empty
                    // while the scheduled arrival and departure times are set.
                    b.Property<TimeSpan?>("EstimatedTravelDuration");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<string>("FlightAwareExternalReference");

                    b.Property<int?>("GuestId");

                    // IsCancelled is a required bool, so every travel leg stores a cancellation
                    // flag, false by default.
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

            // The second pass starts here. Calling Entity again with the same name configures the
            // type defined above rather than adding a new one. Where no OnDelete is given and the
            // foreign key is an int?, the relationship is optional and the library default for
            // optional relationships applies. That default sets the key of loaded dependents to
            // null instead of deleting them.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.AccommodationArrangement", b =>
                {
                    b.HasOne("SOLVORO.Mobile.Data.Entity.Guest")
                        .WithMany("AccommodationArrangements")
                        .HasForeignKey("GuestId");
                });

            // Optional link from an activity to a guest. Guest sees these activities through the
            // collection named Activities, and Activity has no reference navigation back.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.Activity", b =>
                {
                    b.HasOne("SOLVORO.Mobile.Data.Entity.Guest")
                        .WithMany("Activities")
                        .HasForeignKey("GuestId");
                });

            // Gives ActivityGuestList a reference navigation named Activty. WithMany() has no
            // argument, so Activity has no collection of its guest lists.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.ActivityGuestList", b =>
                {
                    b.HasOne("SOLVORO.Mobile.Data.Entity.Activity", "Activty")
                        .WithMany()
                        .HasForeignKey("ActivtyId");
                });

            // Entries belong to a guest list through the collection named Guests. The entry itself
            // has no reference navigation back to its list.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.ActivityGuestListItem", b =>
                {
                    b.HasOne("SOLVORO.Mobile.Data.Entity.ActivityGuestList")
                        .WithMany("Guests")
                        .HasForeignKey("ActivityGuestListId");
                });

            // Contacts are reached from their list through the collection named Contacts. The
            // foreign key is the nullable ContactListId.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.Contact", b =>
                {
                    b.HasOne("SOLVORO.Mobile.Data.Entity.ContactList")
                        .WithMany("Contacts")
                        .HasForeignKey("ContactListId");
                });

            // Sections hang off custom content through the collection named Sections, keyed by the
            // nullable CustomContentId.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.CustomContentSection", b =>
                {
                    b.HasOne("SOLVORO.Mobile.Data.Entity.CustomContent")
                        .WithMany("Sections")
                        .HasForeignKey("CustomContentId");
                });

            // Groups belong to a tournament through the collection named Groups. The group itself
            // has no reference navigation back to it.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballGroup", b =>
                {
                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballTournament")
                        .WithMany("Groups")
                        .HasForeignKey("FootballTournamentId");
                });

            // Of the six relationships on a match, only the tournament link has a collection on
            // the principal side, named Matches. The other five expose a reference navigation on
            // the match only.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballMatch", b =>
                {
                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballTournament")
                        .WithMany("Matches")
                        .HasForeignKey("FootballTournamentId");

                    // A match can name its group directly. FootballGroup does not list its
                    // matches, so the connection is one-directional.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballGroup", "Group")
                        .WithMany()
                        .HasForeignKey("GroupId");

                    // HomeTeam and VisitorTeam both target FootballTeam with WithMany() and no
                    // inverse. This keeps the two relationships separate and leaves no doubt about
                    // which foreign key each navigation uses.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballTeam", "HomeTeam")
                        .WithMany()
                        .HasForeignKey("HomeTeamId");

                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballStadium", "Stadium")
                        .WithMany()
                        .HasForeignKey("StadiumId");

                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballStage", "Stage")
                        .WithMany()
                        .HasForeignKey("StageId");

                    // The visitor side mirrors HomeTeam, using its own key column, VisitorTeamId.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballTeam", "VisitorTeam")
                        .WithMany()
                        .HasForeignKey("VisitorTeamId");
                });

            // Match events are listed on the match through the collection named Events, keyed by
            // the nullable FootballMatchId.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballMatchEvent", b =>
                {
                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballMatch")
                        .WithMany("Events")
                        .HasForeignKey("FootballMatchId");
                });

            // A lineup row has two relationships: to its match through the collection named
            // Lineups, and to its team through the reference navigation named Team.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballMatchLineup", b =>
                {
                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballMatch")
                        .WithMany("Lineups")
                        .HasForeignKey("FootballMatchId");

                    // Team uses the nullable TeamId. FootballTeam keeps no collection of lineups.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballTeam", "Team")
                        .WithMany()
                        .HasForeignKey("TeamId");
                });

            // Stages belong to a tournament through the collection named Stages. They are stored
            // in the table named FootballStandings.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballStage", b =>
                {
                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballTournament")
                        .WithMany("Stages")
                        .HasForeignKey("FootballTournamentId");
                });

            // Teams belong to a tournament through the collection named Teams. The team itself has
            // no reference navigation back to it.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballTeam", b =>
                {
                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballTournament")
                        .WithMany("Teams")
                        .HasForeignKey("FootballTournamentId");
                });

            // A standing has four references with no inverse collections: Away, Home and Overall
            // to MatchRecord, and Team to FootballTeam. Its only collection link is Standings on
            // FootballGroup.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballTeamStanding", b =>
                {
                    // Away, Home and Overall are three relationships to the same MatchRecord
                    // table. Each uses its own nullable key column, so one standing can point at
                    // up to three different record rows.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.MatchRecord", "Away")
                        .WithMany()
                        .HasForeignKey("AwayId");

                    // Groups see their standings through the collection named Standings. The
                    // standing has no reference navigation back to its group.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballGroup")
                        .WithMany("Standings")
                        .HasForeignKey("FootballGroupId");

                    b.HasOne("SOLVORO.Mobile.Data.Entity.MatchRecord", "Home")
                        .WithMany()
                        .HasForeignKey("HomeId");

                    b.HasOne("SOLVORO.Mobile.Data.Entity.MatchRecord", "Overall")
                        .WithMany()
                        .HasForeignKey("OverallId");

                    // Team uses the nullable TeamId. FootballTeam keeps no collection of
                    // standings.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballTeam", "Team")
                        .WithMany()
                        .HasForeignKey("TeamId");
                });

            // Required documents are listed on the guest through the collection named
            // RequiredDocuments, keyed by the nullable GuestId.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.RequiredDocument", b =>
                {
                    b.HasOne("SOLVORO.Mobile.Data.Entity.Guest")
                        .WithMany("RequiredDocuments")
                        .HasForeignKey("GuestId");
                });

            // Special requirements are listed on the guest through the collection named
            // SpecialRequirements, keyed by the nullable GuestId.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.SpecialRequirement", b =>
                {
                    b.HasOne("SOLVORO.Mobile.Data.Entity.Guest")
                        .WithMany("SpecialRequirements")
                        .HasForeignKey("GuestId");
                });

            // SurveyId is a non-nullable int, so this relationship is required, and deleting a
            // survey also deletes its questions.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.SurveyQuestion", b =>
                {
                    b.HasOne("SOLVORO.Mobile.Data.Entity.Survey")
                        .WithMany("Questions")
                        .HasForeignKey("SurveyId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // This cascade continues the one above it. Deleting a survey with 3 questions of 4
            // options each removes 1 survey, 3 questions and 12 options, which is 16 rows in all.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.SurveyQuestionOption", b =>
                {
                    b.HasOne("SOLVORO.Mobile.Data.Entity.SurveyQuestion", "SurveyQuestion")
                        .WithMany("Options")
                        .HasForeignKey("SurveyQuestionId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // A ticket points to its owner through the reference navigation named TicketOwner.
            // WithMany() has no argument, so an owner has no collection of tickets.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.Ticket", b =>
                {
                    b.HasOne("SOLVORO.Mobile.Data.Entity.TicketOwner", "TicketOwner")
                        .WithMany()
                        .HasForeignKey("TicketOwnerId");
                });

            // Unlike Ticket, TicketApproval has navigations on both sides: TicketOwner on the
            // approval and ApprovalResponses on the owner.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.TicketApproval", b =>
                {
                    b.HasOne("SOLVORO.Mobile.Data.Entity.TicketOwner", "TicketOwner")
                        .WithMany("ApprovalResponses")
                        .HasForeignKey("TicketOwnerId");
                });

            // A ticket owner points to a guest through the reference navigation named Guest. Guest
            // keeps no collection of ticket owners.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.TicketOwner", b =>
                {
                    b.HasOne("SOLVORO.Mobile.Data.Entity.Guest", "Guest")
                        .WithMany()
                        .HasForeignKey("GuestId");
                });

            // Travel legs are listed on the guest through the collection named TravelArrangements.
            // They are the last of the five guest collections declared in this pass.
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
