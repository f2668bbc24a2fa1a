/*
 * Adds three nullable text columns, NavbarBackgroundColor, NavbarLogoUri and NavbarTextColor, to
 * the EventUsers table, and drops them again when the migration is reverted. Up and Down mirror
 * each other, so applying and then reverting leaves the schema as it was but discards any values
 * stored in those columns. BuildTargetModel runs no SQL; it rebuilds the whole entity model as it
 * stands once this migration has been applied. It works in two passes: first each entity's
 * columns, key, indexes and table name, then a second round of calls on the same entities that
 * wires up their foreign-key relationships. The two attributes tie the migration to AppDbContext
 * and give it the id EF Core uses to order it among the others and to record it as applied.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Infrastructure;
using SOLVORO.Mobile.Data;
using Microsoft.EntityFrameworkCore.Migrations;

namespace SOLVORO.Mobile.Data.Migrations
{
    /// <summary>
    /// EF Core collects a context's migrations by this attribute, so without it the migration would
    /// not be found when migrating AppDbContext.
    /// </summary>
    [DbContext(typeof(AppDbContext))]
    [Migration("20200106184924_AddBasicStyleToEventUser")]
    public class AddBasicStyleToEventUser : Migration
    {
        /// <summary>
        /// All three columns are nullable, so existing EventUsers rows stay valid and read back
        /// null for each until something writes a value. A non-nullable column here would need a
        /// default value to fill those existing rows.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // No maximum length is given, so the width of each column is the provider's default
            // for unbounded string properties.
            migrationBuilder.AddColumn<string>(
                name: "NavbarBackgroundColor",
                table: "EventUsers",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "NavbarLogoUri",
                table: "EventUsers",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "NavbarTextColor",
                table: "EventUsers",
                nullable: true);
        }

        /// <summary>
        /// Reverses Up column by column. Any navbar values held in EventUsers are lost once their
        /// columns are dropped. The three drops can run in any order, because no index or foreign
        /// key in the model below refers to these columns.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "NavbarBackgroundColor",
                table: "EventUsers");

            migrationBuilder.DropColumn(
                name: "NavbarLogoUri",
                table: "EventUsers");

            migrationBuilder.DropColumn(
                name: "NavbarTextColor",
                table: "EventUsers");
        }

        /// <summary>
        /// Describes the complete model after this migration rather than only the change, which is
        /// why every entity appears here even though Up touches only EventUsers. Entities and
        /// relationships are named by string rather than by CLR type.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // An annotation is metadata on the model only; it creates no table or column.
            modelBuilder
                .HasAnnotation("ProductVersion", "2.2.6-servicing-10079");

            // Every entity below has the same seven columns: Id, CreatedDate, Culture,
            // EventUserId, ExternalReference, IsPolicyAccepted and LastUpdatedDate. After Id,
            // properties are listed in name order, so the order here says nothing about how they
            // relate.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.AccommodationArrangement", b =>
                {
                    // With ValueGeneratedOnAdd the database assigns Id on insert. A new entity
                    // saved with Id still at 0 gets the store's value written back to it after
                    // SaveChanges. Every entity's Id below follows this same pattern.
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    // AccommodationType and RoomType are required int columns. The meaning of each
                    // number lives outside this model, and the database stores whatever integer is
                    // written.
                    b.Property<int>("AccommodationType");

                    b.Property<string>("Address");

                    // ArrivalTime and DepartureTime are required DateTime values with no offset.
                    // Timezone is kept in a separate text column, so the model alone does not tie
                    // either time to a zone.
                    b.Property<DateTime>("ArrivalTime");

                    b.Property<string>("BookingReference");

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<DateTime>("DepartureTime");

                    // EventUserId is a plain int. No relationship anywhere in this model points it
                    // at EventUsers, so the database does not check that a matching row exists;
                    // this holds for every entity that carries it.
                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<string>("Group");

                    // GuestId is a nullable int, which makes the link to Guest optional: an
                    // arrangement can be stored with no guest at all. The relationship itself is
                    // configured in the second pass near the end.
                    b.Property<int?>("GuestId");

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.Property<string>("LocationExtRef");

                    b.Property<string>("LoyaltyScheme");

                    b.Property<string>("LoyaltySchemeIdentifier");

                    b.Property<string>("Name");

                    b.Property<int>("RoomType");

                    b.Property<string>("RoomTypeName");

                    b.Property<string>("Timezone");

                    // TotalCost is stored as text rather than as a number, so any arithmetic or
                    // numeric ordering on it has to parse the value first.
                    b.Property<string>("TotalCost");

                    b.HasKey("Id");

                    // A non-unique index on the foreign key lets a guest's arrangements be found
                    // without scanning the whole table, and many rows can share one GuestId.
                    b.HasIndex("GuestId");

                    // Table names do not follow a single pattern: this one is singular, while
                    // Activity maps to Activities. Raw SQL must use the exact name given in
                    // ToTable.
                    b.ToTable("AccommodationArrangement");
                });

            // An Activity can hang off a Guest through GuestId. Separately, ActivityGuestList rows
            // point back to an activity through ActivtyId; these are two independent links.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.Activity", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int>("ActivityTimeType");

                    b.Property<int>("ActivityType");

                    // Capacity is a required int, so every activity stores a number even when
                    // IsRestrictedCapacity is false.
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

                    b.Property<bool>("IsUserGenerated");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.Property<string>("LocalImagePath");

                    b.Property<string>("Location");

                    b.Property<string>("LocationExternalReference");

                    b.Property<string>("Name");

                    // ReminderNotificationInMinutes is a required int; it can hold 0 but never
                    // null.
                    b.Property<int>("ReminderNotificationInMinutes");

                    b.Property<string>("ReminderText");

                    b.Property<int>("ShowDirectionType");

                    b.Property<DateTime>("StartDate");

                    b.Property<string>("Timezone");

                    b.HasKey("Id");

                    b.HasIndex("GuestId");

                    b.ToTable("Activities");
                });

            // ActivtyId is the exact name the relationship below uses as its foreign key. Renaming
            // it means changing the property, the index and the relationship together, plus a
            // migration for the column.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.ActivityGuestList", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int?>("ActivtyId");

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.HasKey("Id");

                    // This index backs the ActivtyId foreign key. It is not unique, so several
                    // guest lists may reference the same activity.
                    b.HasIndex("ActivtyId");

                    b.ToTable("ActivityGuestLists");
                });

            // Items belong to an ActivityGuestList through ActivityGuestListId. They copy the
            // guest's names and external references as plain columns instead of holding a foreign
            // key to Guests.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.ActivityGuestListItem", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int?>("ActivityGuestListId");

                    // CheckedIn is a nullable timestamp, so an item can exist with no check-in
                    // time recorded.
                    b.Property<DateTime?>("CheckedIn");

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<string>("FirstName");

                    b.Property<string>("GuestEventExternalReference");

                    b.Property<string>("GuestExternalReference");

                    // IsPendingSend is a required flag; a new row stores false unless the caller
                    // sets it.
                    b.Property<bool>("IsPendingSend");

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<string>("LastName");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.Property<string>("Title");

                    b.HasKey("Id");

                    b.HasIndex("ActivityGuestListId");

                    b.ToTable("ActivityGuestListItem");
                });

            // Contacts hang off a ContactList through the nullable ContactListId, so a contact can
            // also exist without any list.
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

            // ContactList and CustomContent have the same set of columns: EventId, a Name capped
            // at 255, PermisssionId, a nullable PublishDate and a text Version.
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

                    // The 255 limit is part of the model; a provider that enforces column length
                    // can reject a longer name on save.
                    b.Property<string>("Name")
                        .HasMaxLength(255);

                    // PermisssionId has no relationship configured, so it is stored as a bare
                    // number and nothing here checks it against another table.
                    b.Property<int>("PermisssionId");

                    // PublishDate is nullable, so a list can be stored with no publish date.
                    b.Property<DateTime?>("PublishDate");

                    b.Property<string>("Version");

                    b.HasKey("Id");

                    b.ToTable("ContactList");
                });

            // CurrencyRate holds one rate per row, with BaseCurrency and Symbol as free text. No
            // unique index stops two rows for the same pair.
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

                    // Rate is a decimal with no precision set here, so the store type, and how
                    // many digits survive a round trip, come from the provider's default.
                    b.Property<decimal>("Rate");

                    b.Property<string>("Symbol");

                    b.HasKey("Id");

                    b.ToTable("CurrencyRates");
                });

            // CustomContent is the parent of CustomContentSection rows, which reach it through the
            // Sections collection configured in the second pass.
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

                    // As in ContactList, PermisssionId and EventId are plain ints with no
                    // relationship.
                    b.Property<int>("PermisssionId");

                    b.Property<DateTime?>("PublishDate");

                    b.Property<string>("Version");

                    b.HasKey("Id");

                    b.ToTable("CustomContents");
                });

            // A section belongs to at most one CustomContent through the nullable CustomContentId.
            // Order is a required int the model does not keep unique, so two sections can share an
            // Order value.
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

                    // LocalContentPath and LocalImagePath sit beside the remote UploadedFileUrl
                    // and ImageUrl as separate columns, and nothing here keeps a local path in
                    // step with its remote one.
                    b.Property<string>("LocalContentPath");

                    b.Property<string>("LocalImagePath");

                    b.Property<string>("Name");

                    b.Property<int>("Order");

                    b.Property<string>("UploadedFileUrl");

                    b.HasKey("Id");

                    b.HasIndex("CustomContentId");

                    b.ToTable("CustomContentSection");
                });

            // DashboardWidget rows are stored in a table named Widgets, not one named after the
            // entity.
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

                    // Order and Type are required ints; the model enforces neither uniqueness nor
                    // any range on them.
                    b.Property<int>("Order");

                    b.Property<int>("Type");

                    b.Property<string>("UploadedImageUri");

                    b.Property<string>("WidgetText");

                    b.HasKey("Id");

                    b.ToTable("Widgets");
                });

            // EventPolicy rows live in the Policies table, and the model caps Name at 50
            // characters.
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

            // The table Up alters. Apart from the three navbar columns, everything here must have
            // existed before this migration, since Up adds only those three to EventUsers.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.EventUser", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<string>("EventExternalReference");

                    b.Property<string>("EventName");

                    // EventUsers has both the generated key Id and a separate required EventUserId
                    // int; they are distinct columns and nothing here forces them to be equal.
                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<DateTime>("LastUpdatedDate");

                    // These three nullable strings match, one for one, the columns Up adds and
                    // Down drops.
                    b.Property<string>("NavbarBackgroundColor");

                    b.Property<string>("NavbarLogoUri");

                    b.Property<string>("NavbarTextColor");

                    b.Property<string>("SubscriptionExternalReference");

                    b.Property<string>("UniqueCode");

                    b.Property<string>("UserExternalReference");

                    b.Property<string>("Username");

                    b.HasKey("Id");

                    b.ToTable("EventUsers");
                });

            // FAQ rows are ordered by the required Order int; the model allows duplicate Order
            // values.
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

            // Football entities carry both a required ExternalId int and an ExternalReference
            // string. Neither has a unique index, so a repeated import can insert duplicates
            // unless the caller checks first.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballGroup", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventUserId");

                    b.Property<int>("ExternalId");

                    b.Property<string>("ExternalReference");

                    // A group is optional under a tournament through FootballTournamentId and
                    // appears in the tournament's Groups collection.
                    b.Property<int?>("FootballTournamentId");

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.Property<string>("Name");

                    b.Property<int>("Order");

                    b.HasKey("Id");

                    b.HasIndex("FootballTournamentId");

                    b.ToTable("FootballGroups");
                });

            // FootballMatch has the most links of any entity: six nullable foreign keys, to the
            // tournament, group, stadium, stage and two teams.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballMatch", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    // CurrentMinute is nullable, so a match that has not started can leave it
                    // empty.
                    b.Property<int?>("CurrentMinute");

                    b.Property<int>("EventUserId");

                    b.Property<int>("ExternalId");

                    b.Property<string>("ExternalReference");

                    b.Property<string>("ExtraTimeScore");

                    b.Property<int?>("FootballTournamentId");

                    b.Property<string>("FullTimeScore");

                    b.Property<int?>("GroupId");

                    b.Property<string>("HalfTimeScore");

                    // Penalty scores are nullable ints, while HomeScore and VisitorScore are
                    // required and hold 0 until set. The half-, full- and extra-time scores are
                    // separate text columns.
                    b.Property<int?>("HomePenaltyScore");

                    b.Property<int>("HomeScore");

                    b.Property<string>("HomeTeamFormation");

                    // HomeTeamId and VisitorTeamId both reference FootballTeams. The model does
                    // not stop them naming the same team.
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

                    // Each of the six foreign keys below gets its own non-unique index, one per
                    // relationship configured in the second pass.
                    b.HasKey("Id");

                    b.HasIndex("FootballTournamentId");

                    b.HasIndex("GroupId");

                    b.HasIndex("HomeTeamId");

                    b.HasIndex("StadiumId");

                    b.HasIndex("StageId");

                    b.HasIndex("VisitorTeamId");

                    b.ToTable("FootballMatches");
                });

            // A match event is tied to its match through FootballMatchId. ExternalTeamId is a
            // plain int and is not a foreign key to FootballTeams.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballMatchEvent", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<int>("ExternalTeamId");

                    b.Property<int>("ExtraMinute");

                    b.Property<int?>("FootballMatchId");

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<DateTime>("LastUpdatedDate");

                    // Minute and ExtraMinute are both required ints, so an event with no added
                    // time stores 0 in ExtraMinute.
                    b.Property<int>("Minute");

                    b.Property<string>("Name");

                    b.Property<string>("PlayerName");

                    b.Property<int>("Type");

                    b.HasKey("Id");

                    b.HasIndex("FootballMatchId");

                    b.ToTable("FootballMatchEvent");
                });

            // A lineup row has two team values: TeamId, a real foreign key to FootballTeams, and
            // ExternalTeamId, a plain int. Nothing keeps the two consistent.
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

                    // PlayerNumber and FormationPosition are required ints with no range enforced
                    // by the model.
                    b.Property<int>("PlayerNumber");

                    b.Property<string>("Position");

                    b.Property<int?>("TeamId");

                    b.HasKey("Id");

                    b.HasIndex("FootballMatchId");

                    b.HasIndex("TeamId");

                    b.ToTable("FootballMatchLineup");
                });

            // A stadium has no foreign keys of its own; matches point to it through StadiumId.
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

                    // LocalPhotoPath and RemotePhotoUri are independent nullable text columns.
                    b.Property<string>("LocalPhotoPath");

                    b.Property<string>("Name");

                    b.Property<string>("RemotePhotoUri");

                    b.HasKey("Id");

                    b.ToTable("FootballStadium");
                });

            // A stage belongs optionally to a tournament through FootballTournamentId.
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

                    // FootballStage rows are stored in a table named FootballStandings, while
                    // FootballTeamStanding uses its own FootballTeamStanding table. SQL written
                    // against either must use these exact names.
                    b.ToTable("FootballStandings");
                });

            // A team is listed under a tournament through FootballTournamentId. Matches, lineups
            // and standings also reference it, but through links that give the team no collection
            // back.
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

            // A standing points to three separate MatchRecord rows (Away, Home and Overall) plus
            // its team and group, each through its own nullable key.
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

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.Property<int?>("OverallId");

                    // Points and Position are required ints the model does not derive from the
                    // linked MatchRecord rows; they are stored as written.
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

            // The tournament is the parent of groups, matches, stages and teams. It has no foreign
            // keys of its own, only the collections configured in the second pass.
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

            // Guest is the principal for five collections: accommodation, activities, required
            // documents, special requirements and travel arrangements. TicketOwner also points at
            // it without a collection back.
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

                    // FanId and the passport, phone and email fields are all nullable strings with
                    // no length cap or uniqueness in this model.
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

                    b.Property<string>("SubscriptionExternalReference");

                    b.Property<string>("Title");

                    b.Property<string>("UserExternalReference");

                    b.HasKey("Id");

                    b.ToTable("Guests");
                });

            // GuestType has no relationships. TicketOwner stores a GuestTypeId int and a
            // GuestTypeName string, but no foreign key ties them to this table.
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

            // Location has no foreign keys; Activity refers to a location only through the text
            // LocationExternalReference.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.Location", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Address1");

                    b.Property<string>("Address2");

                    // Altitude is a double, while Latitude and Longitude are decimals with no
                    // precision set, so their stored precision is the provider's default.
                    b.Property<double>("Altitude");

                    b.Property<string>("City");

                    b.Property<string>("Country");

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<string>("Description");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<string>("Facebook");

                    // GeofenceNotificationCount is a required int starting at 0 on new rows, and
                    // LastGeofenceNotification is nullable so a location that has never notified
                    // can leave it empty.
                    b.Property<int>("GeofenceNotificationCount");

                    b.Property<string>("HeroImageUrl");

                    b.Property<bool>("IsGeoLocation");

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<DateTime?>("LastGeofenceNotification");

                    b.Property<DateTime>("LastUpdatedDate");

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

            // MatchRecord holds one set of tallies and is referenced three times by
            // FootballTeamStanding, as Home, Away and Overall. The model does not check that
            // GamesPlayed equals Won plus Draw plus Lost, or that Difference equals GoalsScored
            // minus GoalsAgainst.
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

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.Property<int>("Lost");

                    b.Property<int>("Won");

                    b.HasKey("Id");

                    b.ToTable("MatchRecord");
                });

            // MenuItem rows are ordered by the required Order int. Type is a required int whose
            // values are defined outside this model.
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

            // Message caps Category, From and To at 255 characters and Subject at 500, while Body
            // is unbounded.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.Message", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    // ArchiveDate and ReadDate are nullable, so an unread or unarchived message
                    // keeps them null.
                    b.Property<DateTime?>("ArchiveDate");

                    b.Property<string>("Body");

                    b.Property<string>("Category")
                        .HasMaxLength(255);

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<string>("EntityExternalReference");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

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

            // Note caps Title at 500 characters; Body and Location are unbounded.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.Note", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Body");

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    // DeleteDate is nullable, so a row with a DeleteDate set still exists in the
                    // table until something removes it.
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

            // RequiredDocument caps Name at 50 characters and UploadedFileUri at 500, and links
            // optionally to a Guest.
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

                    // UploadDate is nullable, so a required document with nothing uploaded yet
                    // stores null here.
                    b.Property<DateTime?>("UploadDate");

                    b.Property<string>("UploadedFileUri")
                        .HasMaxLength(500);

                    b.HasKey("Id");

                    b.HasIndex("GuestId");

                    b.ToTable("RequiredDocuments");
                });

            // SocialFeedContent rows live in the SocialFeedItems table. SocialFeedType is a
            // required int, and ContentDate is required.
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

            // SpecialRequirement links optionally to a Guest; SpecialRequirementType is a required
            // int.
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

            // Unlike ContactList and CustomContent, where Version is text, a Survey's Version is a
            // required int.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.Survey", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    // AvailableFromDate, ExpiryDate and CompleteDate are nullable, so a survey can
                    // be stored with no window and no completion time.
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

            // SurveyId is a non-nullable int, which makes the link to Survey required: a question
            // cannot be saved without a survey, unlike the optional links elsewhere in this model.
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

                    b.Property<int>("SurveyId");

                    // TaxonomyTermId is nullable and has no relationship configured, so it is
                    // stored as a bare number.
                    b.Property<int?>("TaxonomyTermId");

                    b.Property<int>("Type");

                    b.HasKey("Id");

                    b.HasIndex("SurveyId");

                    b.ToTable("SurveyQuestion");
                });

            // SurveyQuestionId is required, so an option always belongs to exactly one question.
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

            // A ticket links optionally to a TicketOwner. TicketCategory is text and
            // TicketCategoryId is a nullable int; neither is tied to another table here.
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

                    // IsPendingSend and TicketStatus are required, so a new ticket stores false
                    // and 0 unless the caller sets them.
                    b.Property<bool>("IsPendingSend");

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.Property<string>("Row");

                    b.Property<string>("SeatNumber");

                    b.Property<string>("TicketCategory");

                    b.Property<int?>("TicketCategoryId");

                    b.Property<string>("TicketNumber");

                    b.Property<int?>("TicketOwnerId");

                    b.Property<int>("TicketStatus");

                    b.HasKey("Id");

                    b.HasIndex("TicketOwnerId");

                    b.ToTable("Tickets");
                });

            // TicketApproval rows link optionally to a TicketOwner and appear in that owner's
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

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.Property<string>("Notes");

                    b.Property<int?>("TicketOwnerId");

                    b.HasKey("Id");

                    b.HasIndex("TicketOwnerId");

                    b.ToTable("TicketApproval");
                });

            // DOB is a required DateTime, so an owner with no known birth date still stores a
            // value, which is DateTime's default if none is set.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.TicketOwner", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Address");

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<DateTime>("DOB");

                    b.Property<int>("EventId");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<string>("FanId");

                    b.Property<int?>("GuestId");

                    // GuestTypeId is a required plain int, not a foreign key to GuestTypes;
                    // GuestTypeName is stored beside it as free text.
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

            // TranslatedPhrase rows are stored in the Phrases table.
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

            // TravelArrangement links optionally to a Guest. It keeps scheduled times as required
            // DateTimes and actual or estimated times as nullable ones.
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

                    // ArrivalTimezone and DepartureTimezone are each capped at 50 characters,
                    // while ArrivalTime and DepartureTime store no offset.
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

                    // EstimatedTravelDuration is a nullable TimeSpan; how it is stored depends on
                    // the provider's mapping for TimeSpan.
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

            // From here on the same entity names are configured again only to add relationships.
            // EF Core returns the same builder for a repeated name, so these calls extend the
            // entities declared above rather than defining new ones.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.AccommodationArrangement", b =>
                {
                    // HasOne with no navigation name means AccommodationArrangement holds no
                    // reference to its Guest, while Guest exposes the collection
                    // AccommodationArrangements. No OnDelete is given, so EF Core's default for an
                    // optional relationship applies and deleting a guest does not cascade to these
                    // rows.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.Guest")
                        .WithMany("AccommodationArrangements")
                        .HasForeignKey("GuestId");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.Activity", b =>
                {
                    // Same optional Guest link as above, with Activities as the guest's
                    // collection; deleting a guest does not cascade here either.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.Guest")
                        .WithMany("Activities")
                        .HasForeignKey("GuestId");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.ActivityGuestList", b =>
                {
                    // Here the dependent side has the navigation Activty, but WithMany() is empty,
                    // so Activity exposes no collection of guest lists. Because ActivtyId is
                    // nullable, a list can exist without an activity.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.Activity", "Activty")
                        .WithMany()
                        .HasForeignKey("ActivtyId");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.ActivityGuestListItem", b =>
                {
                    // Guests here is ActivityGuestList's collection of ActivityGuestListItem rows,
                    // not of the Guest entity. Items reach their list only through this link.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.ActivityGuestList")
                        .WithMany("Guests")
                        .HasForeignKey("ActivityGuestListId");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.Contact", b =>
                {
                    // ContactList.Contacts is filled through ContactListId. Removing a list does
                    // not cascade to its contacts under the default for this optional link.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.ContactList")
                        .WithMany("Contacts")
                        .HasForeignKey("ContactListId");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.CustomContentSection", b =>
                {
                    // CustomContent.Sections is filled through CustomContentId, with no cascade
                    // configured.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.CustomContent")
                        .WithMany("Sections")
                        .HasForeignKey("CustomContentId");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballGroup", b =>
                {
                    // Tournament.Groups is filled through the group's FootballTournamentId.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballTournament")
                        .WithMany("Groups")
                        .HasForeignKey("FootballTournamentId");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballMatch", b =>
                {
                    // A match appears in its tournament's Matches collection through
                    // FootballTournamentId.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballTournament")
                        .WithMany("Matches")
                        .HasForeignKey("FootballTournamentId");

                    // The match also references a group, but FootballGroup has no collection of
                    // matches. Nothing here checks that the group belongs to the same tournament
                    // as the match.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballGroup", "Group")
                        .WithMany()
                        .HasForeignKey("GroupId");

                    // HomeTeam and VisitorTeam both target FootballTeam through separate keys.
                    // Because each WithMany() is empty, the team carries no collection back, and
                    // EF Core has no inverse navigation to pair with either reference.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballTeam", "HomeTeam")
                        .WithMany()
                        .HasForeignKey("HomeTeamId");

                    // Stadium is a reference-only link; a stadium cannot list its matches through
                    // the model.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballStadium", "Stadium")
                        .WithMany()
                        .HasForeignKey("StadiumId");

                    // Stage is likewise reference-only from the match side, even though
                    // FootballStage rows also sit in a tournament's Stages collection.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballStage", "Stage")
                        .WithMany()
                        .HasForeignKey("StageId");

                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballTeam", "VisitorTeam")
                        .WithMany()
                        .HasForeignKey("VisitorTeamId");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballMatchEvent", b =>
                {
                    // FootballMatch.Events is filled through FootballMatchId, and events have no
                    // navigation back to their match.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballMatch")
                        .WithMany("Events")
                        .HasForeignKey("FootballMatchId");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballMatchLineup", b =>
                {
                    // FootballMatch.Lineups is filled through FootballMatchId.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballMatch")
                        .WithMany("Lineups")
                        .HasForeignKey("FootballMatchId");

                    // The Team reference uses TeamId; ExternalTeamId on the same row plays no part
                    // in this relationship.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballTeam", "Team")
                        .WithMany()
                        .HasForeignKey("TeamId");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballStage", b =>
                {
                    // Tournament.Stages is filled through FootballStage.FootballTournamentId.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballTournament")
                        .WithMany("Stages")
                        .HasForeignKey("FootballTournamentId");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballTeam", b =>
                {
                    // Tournament.Teams is filled through FootballTeam.FootballTournamentId.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballTournament")
                        .WithMany("Teams")
                        .HasForeignKey("FootballTournamentId");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballTeamStanding", b =>
                {
                    // Away, Home and Overall each use their own key into MatchRecord. For example,
                    // a standing with AwayId 6, HomeId 5 and OverallId 7 reads three separate
                    // rows. With WithMany() on each, nothing stops two standings from sharing one
                    // record.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.MatchRecord", "Away")
                        .WithMany()
                        .HasForeignKey("AwayId");

                    // FootballGroup.Standings is filled through FootballGroupId, so a group's
                    // table of standings loads from this one link.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballGroup")
                        .WithMany("Standings")
                        .HasForeignKey("FootballGroupId");

                    b.HasOne("SOLVORO.Mobile.Data.Entity.MatchRecord", "Home")
                        .WithMany()
                        .HasForeignKey("HomeId");

                    b.HasOne("SOLVORO.Mobile.Data.Entity.MatchRecord", "Overall")
                        .WithMany()
                        .HasForeignKey("OverallId");

                    // Team is a reference-only link to FootballTeam; the team has no collection of
                    // standings.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballTeam", "Team")
                        .WithMany()
                        .HasForeignKey("TeamId");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.RequiredDocument", b =>
                {
                    // Guest.RequiredDocuments is filled through GuestId, with no cascade on
                    // delete.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.Guest")
                        .WithMany("RequiredDocuments")
                        .HasForeignKey("GuestId");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.SpecialRequirement", b =>
                {
                    // Guest.SpecialRequirements is filled through GuestId, with no cascade on
                    // delete.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.Guest")
                        .WithMany("SpecialRequirements")
                        .HasForeignKey("GuestId");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.SurveyQuestion", b =>
                {
                    // Cascade means deleting a Survey deletes its questions, and through the rule
                    // on SurveyQuestionOption below, their options as well. For example, a survey
                    // with 3 questions of 4 options each removes 1 + 3 + 12 rows.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.Survey")
                        .WithMany("Questions")
                        .HasForeignKey("SurveyId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.SurveyQuestionOption", b =>
                {
                    // Options have both a SurveyQuestion navigation and a place in the question's
                    // Options collection. Deleting a question cascades to its options.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.SurveyQuestion", "SurveyQuestion")
                        .WithMany("Options")
                        .HasForeignKey("SurveyQuestionId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.Ticket", b =>
                {
                    // Ticket has a TicketOwner navigation, but WithMany() is empty, so a
                    // TicketOwner cannot list its tickets through the model.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.TicketOwner", "TicketOwner")
                        .WithMany()
                        .HasForeignKey("TicketOwnerId");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.TicketApproval", b =>
                {
                    // Unlike Ticket, TicketApproval sits in the owner's ApprovalResponses
                    // collection as well as having a TicketOwner navigation.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.TicketOwner", "TicketOwner")
                        .WithMany("ApprovalResponses")
                        .HasForeignKey("TicketOwnerId");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.TicketOwner", b =>
                {
                    // TicketOwner references Guest through the nullable GuestId, and Guest has no
                    // collection of ticket owners.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.Guest", "Guest")
                        .WithMany()
                        .HasForeignKey("GuestId");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.TravelArrangement", b =>
                {
                    // Guest.TravelArrangements is filled through GuestId; deleting a guest does
                    // not cascade to these rows under the default for this optional link.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.Guest")
                        .WithMany("TravelArrangements")
                        .HasForeignKey("GuestId");
                });
#pragma warning restore 612, 618
        }
    }
}
