/*
 * Adds a nullable text column named Instruction to the SurveyQuestion table, and describes the
 * full entity model that results once that change is in place. Up and Down are exact inverses. Up
 * adds the column with no default, so existing question rows get NULL. Down drops the column
 * again, along with whatever text it held. BuildTargetModel first declares every entity's scalar
 * properties, key, indexes and table name, then revisits entities in a second series of Entity
 * calls that wire up the foreign-key relationships between them. The SurveyQuestion block in that
 * model lists the new Instruction property, so the described model and the schema change agree.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using System;
using SOLVORO.Mobile.Data;
using Microsoft.EntityFrameworkCore;

namespace SOLVORO.Mobile.Data.Migrations
{
    /// <summary>
    /// DbContext ties this migration to AppDbContext, so EF Core applies it only to that context's
    /// database. The id in the Migration attribute is the key EF Core writes to its migrations
    /// history table after Up runs. EF Core also sorts migrations by this id string to decide where
    /// this one falls among the others.
    /// </summary>
    [DbContext(typeof(AppDbContext))]
    [Migration("20190513075835_AddSurveyInstruction")]
    public class AddSurveyInstruction : Migration
    {
        /// <summary>
        /// Applies the schema change. The column is nullable and has no default value, so it can be
        /// added to a table that already holds rows. Those rows read back with Instruction as null,
        /// so any code that shows or uses instructions must allow for a missing value.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The table name must match the ToTable name given for SurveyQuestion in
            // BuildTargetModel below. The column name must match the Instruction property declared
            // there. If either string were changed on its own, the described model and the real
            // schema would no longer agree.
            migrationBuilder.AddColumn<string>(
                name: "Instruction",
                table: "SurveyQuestion",
                nullable: true);
        }

        /// <summary>
        /// Reverses Up, and runs only when the database is migrated back past this migration. It
        /// removes exactly what Up added and nothing more. After Down, running Up again finds no
        /// Instruction column and can add it cleanly.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards every instruction text stored in it. Running Up again
            // afterwards recreates an empty nullable column, not the old values.
            migrationBuilder.DropColumn(
                name: "Instruction",
                table: "SurveyQuestion");
        }

        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // Records, as a model annotation, the EF Core version that produced this model. It
            // describes the model itself and adds no table, column or constraint.
            modelBuilder
                .HasAnnotation("ProductVersion", "2.2.4-servicing-10062");

            // Every entity in this model carries the same seven members: an Id key, CreatedDate,
            // Culture, EventUserId, ExternalReference, IsPolicyAccepted and LastUpdatedDate. Each
            // entity then adds fields of its own. Within each block, properties are listed
            // alphabetically by name.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.AccommodationArrangement", b =>
                {
                    // ValueGeneratedOnAdd makes Id a value the database assigns on insert, so a
                    // new entity is saved without a key and EF Core reads the assigned value back.
                    // Every entity's Id in this model is configured the same way.
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    // Stored as a plain int. The model holds no list of allowed values, so the
                    // column accepts any integer.
                    b.Property<int>("AccommodationType");

                    // ArrivalTime and DepartureTime are non-nullable DateTime columns, so every
                    // arrangement row must carry both. Other entities here use DateTime? where a
                    // time may be absent; this type has no such option.
                    b.Property<DateTime>("ArrivalTime");

                    b.Property<string>("BookingReference");

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<DateTime>("DepartureTime");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<string>("Group");

                    // GuestId is a nullable int, which makes the link to Guest optional: an
                    // arrangement can be saved with no guest at all. The relationship that uses
                    // this column is declared in the second half of this method, where Guest gains
                    // an AccommodationArrangements collection.
                    b.Property<int?>("GuestId");

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<DateTime>("LastUpdatedDate");

                    b.Property<string>("LoyaltyScheme");

                    b.Property<string>("LoyaltySchemeIdentifier");

                    b.Property<string>("Name");

                    // TotalCost is kept as text rather than a number, so the database cannot sum
                    // or compare costs numerically without converting them first.
                    b.Property<string>("TotalCost");

                    // Id is the primary key. Every entity in this model keys on its own Id alone;
                    // none has a composite key.
                    b.HasKey("Id");

                    // The index on GuestId backs the foreign key declared further down. It lets
                    // lookups of one guest's arrangements avoid scanning the whole table.
                    b.HasIndex("GuestId");

                    // ToTable fixes the table name apart from the entity name. Some tables here
                    // are singular and others plural, so each name must be taken from its ToTable
                    // call rather than inferred from the entity.
                    b.ToTable("AccommodationArrangement");
                });

            // Activity stores StartDate and EndDate as non-nullable DateTime values, with a
            // separate Timezone string. The zone is only text in the model, with no link to the
            // two dates.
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

                    // Like the arrangement types, an Activity links to Guest through an optional
                    // GuestId. The matching Guest.Activities collection is declared in the
                    // relationship section.
                    b.Property<int?>("GuestId");

                    b.Property<string>("HostName");

                    b.Property<string>("ImageUrl");

                    // The Is… flags are non-nullable bool columns. Each new row therefore needs a
                    // value for every one of them; there is no unset state.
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

                    // A whole number of minutes held in an int. For example, 90 means an hour and
                    // a half, and fractions of a minute cannot be stored.
                    b.Property<int>("ReminderNotificationInMinutes");

                    b.Property<string>("ReminderText");

                    b.Property<int>("ShowDirectionType");

                    b.Property<DateTime>("StartDate");

                    b.Property<string>("Timezone");

                    b.HasKey("Id");

                    b.HasIndex("GuestId");

                    // Activity maps to the plural table Activities. The two guest-list types below
                    // map to ActivityGuestLists and the singular ActivityGuestListItem.
                    b.ToTable("Activities");
                });

            // A guest list points at one Activity through ActivtyId. It owns ActivityGuestListItem
            // rows through the Guests relationship declared later. Beyond the shared members, it
            // has no fields of its own.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.ActivityGuestList", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    // The foreign key, spelled exactly as the relationship further down refers to
                    // it. The property here and the HasForeignKey string must stay identical for
                    // the link to map.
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

            // Items hang off a guest list through the optional ActivityGuestListId. Each item
            // keeps its own FirstName, LastName and Title copies rather than a foreign key to
            // Guest.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.ActivityGuestListItem", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int?>("ActivityGuestListId");

                    // CheckedIn is a nullable DateTime, so an item can be stored with no check-in
                    // time recorded.
                    b.Property<DateTime?>("CheckedIn");

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<string>("FirstName");

                    // GuestEventExternalReference and GuestExternalReference are plain strings. No
                    // relationship in this model is built on them, so the database does not check
                    // them against any other table.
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

            // Contacts belong to a ContactList through the nullable ContactListId. That link gives
            // ContactList its Contacts collection, declared in the relationship section.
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

            // ContactList and CustomContent share the same fields: EventId, a Name capped at 255
            // characters, PermisssionId, an optional PublishDate, and a Version kept as text.
            // Survey, by contrast, keeps its Version as an int.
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

                    // HasMaxLength caps Name at 255 characters in the model. Properties without
                    // such a call leave the column length to the database provider's default.
                    b.Property<string>("Name")
                        .HasMaxLength(255);

                    b.Property<int>("PermisssionId");

                    // A nullable DateTime, so a list can be stored before any publish date is set.
                    b.Property<DateTime?>("PublishDate");

                    b.Property<string>("Version");

                    b.HasKey("Id");

                    b.ToTable("ContactList");
                });

            // A rate row pairs a BaseCurrency with a Symbol and a Rate. Both currency fields are
            // free text with no key between rate rows.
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

                    // Rate is a decimal rather than a double, so a value such as 1.2345 is held as
                    // exact decimal digits instead of a binary approximation.
                    b.Property<decimal>("Rate");

                    b.Property<string>("Symbol");

                    b.HasKey("Id");

                    b.ToTable("CurrencyRates");
                });

            // CustomContent is the parent of CustomContentSection rows through the Sections
            // relationship declared later. It has no foreign keys of its own.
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

            // A section belongs to one CustomContent through the optional CustomContentId. Each
            // section carries its own Order number and a ContentType int.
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

                    // The Local…Path columns sit alongside the remote ImageUrl and UploadedFileUrl
                    // columns. All four are plain nullable strings, so the model requires none of
                    // them to be set.
                    b.Property<string>("LocalContentPath");

                    b.Property<string>("LocalImagePath");

                    b.Property<string>("Name");

                    // Order is an ordinary int with no unique index, so two sections of the same
                    // content can hold the same Order value.
                    b.Property<int>("Order");

                    b.Property<string>("UploadedFileUrl");

                    b.HasKey("Id");

                    b.HasIndex("CustomContentId");

                    b.ToTable("CustomContentSection");
                });

            // DashboardWidget is stored in the Widgets table, so the table name differs from the
            // entity name.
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

                    // Order and Type are plain ints. No index or constraint in the model keeps
                    // Order unique across widgets.
                    b.Property<int>("Order");

                    b.Property<int>("Type");

                    b.Property<string>("UploadedImageUri");

                    b.Property<string>("WidgetText");

                    b.HasKey("Id");

                    b.ToTable("Widgets");
                });

            // EventPolicy rows live in the Policies table. Name is capped at 50 characters, while
            // Text has no length limit in the model.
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

            // EventUser is stored in EventUsers. Like every other entity, it has its own
            // EventUserId column, separate from its Id key.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.EventUser", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<string>("EventExternalReference");

                    b.Property<string>("EventName");

                    // This EventUserId is an ordinary int on EventUser itself. No relationship in
                    // the model makes it, or any other entity's EventUserId, a foreign key.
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

            // FAQ rows are stored in FAQs, each with an Order number and a free-text Question and
            // Answer.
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

            // A group belongs to a tournament through FootballTournamentId. It owns the Standings
            // collection of FootballTeamStanding rows declared later.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballGroup", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventUserId");

                    // ExternalId is a non-nullable int kept apart from Id, so the database key and
                    // the outside identifier are separate numbers. The same pairing appears on
                    // every football entity except the lineup, event and match-record types.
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

            // FootballMatch has six optional foreign keys: tournament, group, home team, stadium,
            // stage and visitor team, each with its own index below. HomeTeamId and VisitorTeamId
            // both point at FootballTeam, so only their column and navigation names tell the two
            // links apart.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballMatch", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    // CurrentMinute is a nullable int, so a match can be stored with no current
                    // minute at all.
                    b.Property<int?>("CurrentMinute");

                    b.Property<int>("EventUserId");

                    b.Property<int>("ExternalId");

                    b.Property<string>("ExternalReference");

                    // ExtraTimeScore, FullTimeScore and HalfTimeScore are text, while HomeScore
                    // and VisitorScore are non-nullable ints. The penalty scores are nullable
                    // ints, so a match can have no penalty score stored.
                    b.Property<string>("ExtraTimeScore");

                    b.Property<int?>("FootballTournamentId");

                    b.Property<string>("FullTimeScore");

                    b.Property<int?>("GroupId");

                    b.Property<string>("HalfTimeScore");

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

                    b.HasKey("Id");

                    // One index per foreign key column. A query for all of one team's matches has
                    // to check both HomeTeamId and VisitorTeamId, and each has its own index to
                    // use.
                    b.HasIndex("FootballTournamentId");

                    b.HasIndex("GroupId");

                    b.HasIndex("HomeTeamId");

                    b.HasIndex("StadiumId");

                    b.HasIndex("StageId");

                    b.HasIndex("VisitorTeamId");

                    b.ToTable("FootballMatches");
                });

            // Events belong to a match through FootballMatchId and make up its Events collection.
            // Minute and ExtraMinute are two separate non-nullable ints; the model does not
            // combine them.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballMatchEvent", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    // ExternalTeamId is a plain int, not a foreign key. Nothing in the model links
                    // it to FootballTeam.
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

            // A lineup row belongs to a match through FootballMatchId. It carries both a plain
            // ExternalTeamId and a TeamId, and only TeamId is configured below as a foreign key to
            // FootballTeam.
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

            // FootballStadium has no foreign keys. FootballMatch refers to it through StadiumId,
            // with no collection of matches on the stadium side.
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

            // FootballStage belongs to a tournament and is stored in the table named
            // FootballStandings. FootballTeamStanding uses its own FootballTeamStanding table, so
            // queries written against table names must use these exact strings.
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

                    b.ToTable("FootballStandings");
                });

            // Teams belong to a tournament through FootballTournamentId. Matches, lineups and
            // standings all point at teams, but FootballTeam holds no collection of any of them.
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

            // A standing row points at three MatchRecord rows (Away, Home and Overall) and at one
            // FootballTeam, all through nullable keys. MatchRecord has no key back to the
            // standing, so a record is reached only through the standing that references it.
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

                    // Points and Position are non-nullable ints, so every standing row carries
                    // both. No unique index stops two standings in one group from sharing a
                    // Position.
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

            // FootballTournament is the root of the football entities. Groups, matches, stages and
            // teams each point back to it through a nullable FootballTournamentId, which gives it
            // the Groups, Matches, Stages and Teams collections.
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

            // Guest has no foreign keys of its own. It is the principal for the
            // AccommodationArrangements, Activities, RequiredDocuments and TravelArrangements
            // collections, and TicketOwner also refers to it with no collection back.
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

                    b.Property<string>("SubscriptionExternalReference");

                    b.Property<string>("Title");

                    b.Property<string>("UserExternalReference");

                    b.HasKey("Id");

                    b.ToTable("Guests");
                });

            // GuestType holds only an EventId and a Name. No relationship in the model points at
            // it; TicketOwner keeps a GuestTypeId without a foreign key.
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

            // Location rows are stored in Locations. Latitude and Longitude are decimals, while
            // Altitude is a double, so the coordinates and the height use different numeric types.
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

                    // GeofenceNotificationCount is a non-nullable int, and
                    // LastGeofenceNotification is a nullable DateTime. A location can therefore
                    // have a count with no last-notification time stored.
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

                    b.Property<string>("Telephone");

                    b.Property<string>("Twitter");

                    b.Property<string>("Website");

                    b.Property<string>("What3Words");

                    b.HasKey("Id");

                    b.ToTable("Locations");
                });

            // MatchRecord holds win, draw and loss counts and goal totals as separate non-nullable
            // ints. Difference is stored as its own column rather than derived from GoalsScored
            // and GoalsAgainst, so the model itself does not keep the three consistent.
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

            // Menu items are stored in MenuItems. EntityExternalReference is a plain string, so
            // the item it names is not checked against any table.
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
            // has no limit. ReadDate and ArchiveDate are nullable, so a message can be stored with
            // neither set.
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

            // Notes are stored in Notes, with Title capped at 500 characters. DeleteDate is
            // nullable, so a note can be stored with no delete date.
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

            // A required document links optionally to Guest through GuestId. Name is capped at 50
            // characters and UploadedFileUri at 500, and UploadDate stays null until a value is
            // set.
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

                    b.Property<DateTime?>("UploadDate");

                    b.Property<string>("UploadedFileUri")
                        .HasMaxLength(500);

                    b.HasKey("Id");

                    b.HasIndex("GuestId");

                    b.ToTable("RequiredDocuments");
                });

            // SocialFeedContent is stored in the SocialFeedItems table. Its ContentDate is a
            // non-nullable DateTime, so every feed row needs one.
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

            // Survey has its own Instructions column, plural, on the Surveys table, which this
            // migration leaves alone. The column added by Up is the singular Instruction on
            // SurveyQuestion. AvailableFromDate, CompleteDate and ExpiryDate are all nullable.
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

                    // Survey's Version is an int, unlike the text Version on ContactList and
                    // CustomContent.
                    b.Property<int>("Version");

                    b.HasKey("Id");

                    b.ToTable("Surveys");
                });

            // This block is where the migration's change shows up in the model. It has to list
            // Instruction for the described model to match the schema after Up.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.SurveyQuestion", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    // A string with no maximum length and no required flag. That matches the
                    // AddColumn call in Up: nullable text of unbounded length.
                    b.Property<string>("Instruction");

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<bool>("IsRequired");

                    b.Property<DateTime>("LastUpdatedDate");

                    // MaximumAnswers and QuestionNumber are non-nullable ints. No unique index
                    // spans SurveyId and QuestionNumber, so two questions in one survey can share
                    // a number.
                    b.Property<int>("MaximumAnswers");

                    b.Property<string>("Question");

                    b.Property<int>("QuestionNumber");

                    // SurveyId is a non-nullable int. It and SurveyQuestionOption's
                    // SurveyQuestionId are the only non-nullable foreign keys in this model, so
                    // every question must belong to a survey.
                    b.Property<int>("SurveyId");

                    // TaxonomyTermId is a nullable int with no relationship configured, so the
                    // database does not check it against any table.
                    b.Property<int?>("TaxonomyTermId");

                    b.Property<int>("Type");

                    b.HasKey("Id");

                    b.HasIndex("SurveyId");

                    b.ToTable("SurveyQuestion");
                });

            // Options belong to a question through the non-nullable SurveyQuestionId and make up
            // that question's Options collection. Each option holds one Answer string.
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

            // A ticket links optionally to a TicketOwner. It keeps TicketCategory as text and
            // TicketCategoryId as a nullable int, and no relationship is configured on the
            // category id.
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

                    // TicketStatus is a non-nullable int with no list of allowed values in the
                    // model.
                    b.Property<int>("TicketStatus");

                    b.HasKey("Id");

                    b.HasIndex("TicketOwnerId");

                    b.ToTable("Tickets");
                });

            // An approval links optionally to a TicketOwner and forms that owner's
            // ApprovalResponses collection. ApprovalResponse and ApprovalType are plain ints.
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

            // TicketOwner links optionally to Guest. DOB is a non-nullable DateTime, so every
            // owner row must carry a date of birth.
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

                    // GuestTypeId is a non-nullable int with no relationship to GuestType, so the
                    // database does not check that the id exists. GuestTypeName is stored
                    // alongside it as separate text.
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

            // TranslatedPhrase is stored in the Phrases table. Each row pairs a SourcePhrase with
            // its Translation, plus optional Audio and Section strings.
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

            // A travel arrangement links optionally to Guest. It keeps scheduled ArrivalTime and
            // DepartureTime as required values, while the actual and estimated times are nullable.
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

                    // ArrivalTimezone and DepartureTimezone are each capped at 50 characters. They
                    // are stored as text next to the DateTime values, with no link between them.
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

                    // EstimatedTravelDuration is a nullable TimeSpan, so a duration can be left
                    // unset. When set, it is held as a span of time rather than as two dates.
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

            // From here on, each Entity call revisits a type declared above and adds only its
            // relationships. HasOne with just a type name means the dependent has no reference to
            // its parent. The string in WithMany names the parent's collection; here that is
            // Guest.AccommodationArrangements, joined on GuestId.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.AccommodationArrangement", b =>
                {
                    b.HasOne("SOLVORO.Mobile.Data.Entity.Guest")
                        .WithMany("AccommodationArrangements")
                        .HasForeignKey("GuestId");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.Activity", b =>
                {
                    b.HasOne("SOLVORO.Mobile.Data.Entity.Guest")
                        .WithMany("Activities")
                        .HasForeignKey("GuestId");
                });

            // The navigation is named on the dependent side as Activty, but WithMany has no
            // argument. Activity therefore has no collection of guest lists, and a list is reached
            // from its activity only by matching on ActivtyId.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.ActivityGuestList", b =>
                {
                    b.HasOne("SOLVORO.Mobile.Data.Entity.Activity", "Activty")
                        .WithMany()
                        .HasForeignKey("ActivtyId");
                });

            // ActivityGuestList.Guests holds ActivityGuestListItem rows, not Guest entities; the
            // collection name and the element type differ.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.ActivityGuestListItem", b =>
                {
                    b.HasOne("SOLVORO.Mobile.Data.Entity.ActivityGuestList")
                        .WithMany("Guests")
                        .HasForeignKey("ActivityGuestListId");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.Contact", b =>
                {
                    b.HasOne("SOLVORO.Mobile.Data.Entity.ContactList")
                        .WithMany("Contacts")
                        .HasForeignKey("ContactListId");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.CustomContentSection", b =>
                {
                    b.HasOne("SOLVORO.Mobile.Data.Entity.CustomContent")
                        .WithMany("Sections")
                        .HasForeignKey("CustomContentId");
                });

            // Groups, matches, stages and teams all hang off FootballTournament through
            // FootballTournamentId in the same way. Each link names a different collection on the
            // tournament.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballGroup", b =>
                {
                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballTournament")
                        .WithMany("Groups")
                        .HasForeignKey("FootballTournamentId");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballMatch", b =>
                {
                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballTournament")
                        .WithMany("Matches")
                        .HasForeignKey("FootballTournamentId");

                    // Group, HomeTeam, Stadium, Stage and VisitorTeam are reference navigations on
                    // FootballMatch, each with WithMany() and no argument. FootballGroup,
                    // FootballTeam, FootballStadium and FootballStage therefore hold no list of
                    // their matches.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballGroup", "Group")
                        .WithMany()
                        .HasForeignKey("GroupId");

                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballTeam", "HomeTeam")
                        .WithMany()
                        .HasForeignKey("HomeTeamId");

                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballStadium", "Stadium")
                        .WithMany()
                        .HasForeignKey("StadiumId");

                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballStage", "Stage")
                        .WithMany()
                        .HasForeignKey("StageId");

                    // This second relationship to FootballTeam is kept apart from HomeTeam by its
                    // own navigation name and its own foreign key column.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballTeam", "VisitorTeam")
                        .WithMany()
                        .HasForeignKey("VisitorTeamId");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballMatchEvent", b =>
                {
                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballMatch")
                        .WithMany("Events")
                        .HasForeignKey("FootballMatchId");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballMatchLineup", b =>
                {
                    // Lineups join the match's Lineups collection, while the Team link on the next
                    // call has no collection on the FootballTeam side.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballMatch")
                        .WithMany("Lineups")
                        .HasForeignKey("FootballMatchId");

                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballTeam", "Team")
                        .WithMany()
                        .HasForeignKey("TeamId");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballStage", b =>
                {
                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballTournament")
                        .WithMany("Stages")
                        .HasForeignKey("FootballTournamentId");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballTeam", b =>
                {
                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballTournament")
                        .WithMany("Teams")
                        .HasForeignKey("FootballTournamentId");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballTeamStanding", b =>
                {
                    // Away, Home and Overall are three separate relationships from one standing to
                    // MatchRecord, each on its own key column. None of them has a collection on
                    // the MatchRecord side.
                    b.HasOne("SOLVORO.Mobile.Data.Entity.MatchRecord", "Away")
                        .WithMany()
                        .HasForeignKey("AwayId");

                    // This link gives FootballGroup its Standings collection. A standing with a
                    // null FootballGroupId belongs to no group.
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

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.RequiredDocument", b =>
                {
                    b.HasOne("SOLVORO.Mobile.Data.Entity.Guest")
                        .WithMany("RequiredDocuments")
                        .HasForeignKey("GuestId");
                });

            // This relationship and the one for SurveyQuestionOption are the only two that spell
            // out OnDelete. ClientSetNull creates the database constraint without a cascading
            // delete, and EF Core applies its own handling only to dependent rows it is tracking.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.SurveyQuestion", b =>
                {
                    b.HasOne("SOLVORO.Mobile.Data.Entity.Survey")
                        .WithMany("Questions")
                        .HasForeignKey("SurveyId")
                        .OnDelete(DeleteBehavior.ClientSetNull);
                });

            // The option names its parent through the SurveyQuestion navigation and joins the
            // question's Options collection. It uses the same ClientSetNull delete behaviour as
            // the question-to-survey link above.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.SurveyQuestionOption", b =>
                {
                    b.HasOne("SOLVORO.Mobile.Data.Entity.SurveyQuestion", "SurveyQuestion")
                        .WithMany("Options")
                        .HasForeignKey("SurveyQuestionId")
                        .OnDelete(DeleteBehavior.ClientSetNull);
                });

            // Ticket has a TicketOwner navigation, but WithMany() without an argument means
            // TicketOwner holds no collection of tickets.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.Ticket", b =>
                {
                    b.HasOne("SOLVORO.Mobile.Data.Entity.TicketOwner", "TicketOwner")
                        .WithMany()
                        .HasForeignKey("TicketOwnerId");
                });

            // By contrast with Ticket, approvals do appear on the owner, as the ApprovalResponses
            // collection.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.TicketApproval", b =>
                {
                    b.HasOne("SOLVORO.Mobile.Data.Entity.TicketOwner", "TicketOwner")
                        .WithMany("ApprovalResponses")
                        .HasForeignKey("TicketOwnerId");
                });

            // TicketOwner reaches its Guest through the Guest navigation. Guest keeps no
            // collection of ticket owners.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.TicketOwner", b =>
                {
                    b.HasOne("SOLVORO.Mobile.Data.Entity.Guest", "Guest")
                        .WithMany()
                        .HasForeignKey("GuestId");
                });

            // The last relationship gives Guest its TravelArrangements collection, joined on the
            // optional GuestId indexed above.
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
