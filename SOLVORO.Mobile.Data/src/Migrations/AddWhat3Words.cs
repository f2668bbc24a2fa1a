/*
 * Adds a nullable What3Words text column to the Locations table, removes it again on rollback, and
 * records the full entity model as it stands once that column exists. The migrations runner calls
 * Up when this migration is applied and Down when the database is moved back below it.
 * BuildTargetModel rebuilds the model using string type names rather than CLR types. In a first
 * pass it sets each entity's columns, key, indexes and table name, and in a second pass it wires
 * the foreign-key relationships. The Location entry in that model carries the same What3Words
 * property that Up creates, so the recorded model and the schema Up leaves behind agree.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using SOLVORO.Mobile.Data;
using System;

namespace SOLVORO.Mobile.Data.Migrations
{
    /// <summary>
    /// Binds this migration to AppDbContext, so migration tooling offers it only when working
    /// against that context. The runner sorts the Migration attribute's id string in ordinal order
    /// to decide where this step falls among the others, and records that id in its history table
    /// once the step is applied.
    /// </summary>
    [DbContext(typeof(AppDbContext))]
    [Migration("20190318154728_AddWhat3Words")]
    public class AddWhat3Words : Migration
    {
        /// <summary>
        /// Runs when the migration is applied. Because the column is nullable, rows already in
        /// Locations need no default value: each reads NULL for What3Words until code writes one,
        /// and inserts that omit the column keep working.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column name, table and type here must line up with the What3Words property
            // declared on the Location entry of the target model below. If one changes without the
            // other, the next generated migration would try to reconcile the difference.
            migrationBuilder.AddColumn<string>(
                name: "What3Words",
                table: "Locations",
                nullable: true);
        }

        /// <summary>
        /// Runs when the database is reverted past this migration and undoes Up by removing the
        /// column. Any What3Words values stored in Locations are lost with it, so reverting and
        /// then re-applying brings the column back empty for every row.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Only the column name and table are needed here; the type and nullability given in Up
            // play no part in dropping the column.
            migrationBuilder.DropColumn(
                name: "What3Words",
                table: "Locations");
        }

        /// <summary>
        /// Describes the whole model as it is once Up has run. It uses string entity names and
        /// generic Property calls, so it does not depend on the entity classes compiling in their
        /// current form. Relationships are added in a second series of Entity calls for the same
        /// names, and those calls extend the entities already declared rather than creating new
        /// ones.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // Stamps the model with the Entity Framework Core version that produced it; this is
            // metadata read by tooling, not a column or a table.
            modelBuilder
                .HasAnnotation("ProductVersion", "2.2.3-servicing-35854");

            // AccommodationArrangement shows the column set that every entity in this model
            // repeats: an integer Id key, CreatedDate, Culture, EventUserId, ExternalReference,
            // IsPolicyAccepted and LastUpdatedDate. Value-type properties such as int, bool and
            // DateTime map to required columns. String properties carry no IsRequired call, so
            // they stay nullable.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.AccommodationArrangement", b =>
            {
                // ValueGeneratedOnAdd means the database assigns Id when a row is inserted. Code
                // leaves Id at zero on a new entity and reads the generated value back after
                // saving. Every entity below keys on Id the same way.
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<int>("AccommodationType");

                b.Property<DateTime>("ArrivalTime");

                b.Property<string>("BookingReference");

                b.Property<DateTime>("CreatedDate");

                b.Property<string>("Culture");

                b.Property<DateTime>("DepartureTime");

                // EventUserId is a plain required integer here and on every other entity. No
                // relationship is configured for it in this model, so the database does not check
                // it against EventUsers.
                b.Property<int>("EventUserId");

                b.Property<string>("ExternalReference");

                b.Property<string>("Group");

                // GuestId is nullable, which makes the link to Guest optional: an arrangement can
                // be stored with no guest. The relationship itself is configured near the end of
                // this method, where it fills Guest's AccommodationArrangements collection.
                b.Property<int?>("GuestId");

                b.Property<bool>("IsPolicyAccepted");

                b.Property<DateTime>("LastUpdatedDate");

                b.Property<string>("LoyaltyScheme");

                b.Property<string>("LoyaltySchemeIdentifier");

                b.Property<string>("Name");

                b.Property<string>("TotalCost");

                b.HasKey("Id");

                // Each foreign-key column configured in this model gets its own index like this
                // one. Finding a guest's arrangements, or joining from Guest, therefore uses the
                // index rather than scanning the table.
                b.HasIndex("GuestId");

                // ToTable fixes the table name independently of the entity name. This table keeps
                // the singular form while others, such as Activities, use plural names, so queries
                // and raw SQL must use the name given in each block.
                b.ToTable("AccommodationArrangement");
            });

            // Activity carries its own time window as StartDate and EndDate plus a Timezone
            // string. Its place is held only as text, in Location and LocationExternalReference,
            // with no relationship to Locations. ActivityTimeType, ActivityType and
            // ShowDirectionType are required integers whose values the entity assigns; the model
            // records no meaning for them.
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

                // The nullable GuestId makes the link to Guest optional. The relationship
                // configured below lists these rows in Guest's Activities collection.
                b.Property<int?>("GuestId");

                b.Property<string>("HostName");

                b.Property<string>("ImageUrl");

                b.Property<bool>("IsHost");

                b.Property<bool>("IsPolicyAccepted");

                b.Property<bool>("IsPublic");

                // Capacity is required, so an activity always stores a number even when
                // IsRestrictedCapacity is false; the model places no rule linking the two.
                b.Property<bool>("IsRestrictedCapacity");

                b.Property<DateTime>("LastUpdatedDate");

                b.Property<string>("LocalImagePath");

                b.Property<string>("Location");

                b.Property<string>("LocationExternalReference");

                b.Property<string>("Name");

                b.Property<int>("ReminderNotificationInMinutes");

                b.Property<string>("ReminderText");

                b.Property<int>("ShowDirectionType");

                b.Property<DateTime>("StartDate");

                b.Property<string>("Timezone");

                b.HasKey("Id");

                b.HasIndex("GuestId");

                b.ToTable("Activities");
            });

            // The foreign key to Activity is spelled ActivtyId and the navigation on this entity
            // is Activty. These strings must match the entity's property names exactly, so they
            // are used as they stand. Activity has no collection pointing back here.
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

                b.HasIndex("ActivtyId");

                b.ToTable("ActivityGuestLists");
            });

            // Items hang off ActivityGuestList through the nullable ActivityGuestListId and are
            // exposed on the list as its Guests collection. CheckedIn is a nullable DateTime, so
            // an item can be stored before any check-in time exists. IsPendingSend is a required
            // flag kept for each item.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.ActivityGuestListItem", b =>
            {
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<int?>("ActivityGuestListId");

                b.Property<DateTime?>("CheckedIn");

                b.Property<DateTime>("CreatedDate");

                b.Property<string>("Culture");

                b.Property<int>("EventUserId");

                b.Property<string>("ExternalReference");

                b.Property<string>("FirstName");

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

            // Contact rows belong to a ContactList through the nullable ContactListId and are
            // reached from the list's Contacts collection. Because the key is nullable, a contact
            // can exist without any list.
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

            // Beyond the shared set, ContactList declares EventId, a Name limited to 255
            // characters, PermisssionId (spelled as the entity spells it), an optional PublishDate
            // and a Version string. Neither EventId nor PermisssionId is configured as a
            // relationship, so both are plain required integers.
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

                // HasMaxLength(255) caps the Name column's length in the schema. How a longer
                // value is treated depends on the database provider, not on this model.
                b.Property<string>("Name")
                    .HasMaxLength(255);

                b.Property<int>("PermisssionId");

                b.Property<DateTime?>("PublishDate");

                b.Property<string>("Version");

                b.HasKey("Id");

                b.ToTable("ContactList");
            });

            // CurrencyRate stores one rate per row as BaseCurrency, Symbol and a decimal Rate.
            // Decimal keeps the stored rate exact within the digits the provider's column type
            // allows. No relationship links this table to any other.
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

                b.Property<decimal>("Rate");

                b.Property<string>("Symbol");

                b.HasKey("Id");

                b.ToTable("CurrencyRates");
            });

            // CustomContent matches ContactList column for column, including the 255-character
            // Name, but it maps to CustomContents and owns a Sections collection of
            // CustomContentSection rows instead of contacts.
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

            // Each section belongs to one CustomContent through the nullable CustomContentId. The
            // required Order integer positions a section among its siblings, but the model adds no
            // uniqueness rule, so two sections may share the same Order value. ContentType is a
            // required integer set by the entity.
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

                b.Property<int>("Order");

                b.Property<string>("UploadedFileUrl");

                b.HasKey("Id");

                b.HasIndex("CustomContentId");

                b.ToTable("CustomContentSection");
            });

            // EventPolicy maps to Policies and limits Name to 50 characters, shorter than the 255
            // used for names elsewhere. PolicyType is a required integer, and Text holds the
            // policy body with no length limit.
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

            // EventUser has an EventUserId column in addition to its generated Id, like every
            // other entity. The two are distinct columns, and nothing in this model links other
            // tables' EventUserId values to either one.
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

            // Answer and Question are unbounded nullable strings. Order is a required integer that
            // places each row, with no uniqueness enforced by the model.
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

            // The football entities each carry a required ExternalId integer in addition to the
            // shared ExternalReference string; the model keeps these as separate columns and
            // indexes neither. FootballGroup belongs to a tournament through the nullable
            // FootballTournamentId and is the parent of FootballTeamStanding rows through its
            // Standings collection.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballGroup", b =>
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

                b.Property<int>("Order");

                b.HasKey("Id");

                b.HasIndex("FootballTournamentId");

                b.ToTable("FootballGroups");
            });

            // FootballMatch has the most relationships of any entity here. Six nullable foreign
            // keys, each with its own index, point to the tournament, group, home team, stadium,
            // stage and visitor team. HomeTeamId and VisitorTeamId both point at FootballTeams, so
            // one team row can be referenced by two columns of the same match.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballMatch", b =>
            {
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<DateTime>("CreatedDate");

                b.Property<string>("Culture");

                // CurrentMinute and the two penalty scores are nullable, so they can be left
                // empty. HomeScore and VisitorScore are required integers that a new entity holds
                // at zero unless set.
                b.Property<int?>("CurrentMinute");

                b.Property<int>("EventUserId");

                b.Property<int>("ExternalId");

                b.Property<string>("ExternalReference");

                // The half-time, full-time and extra-time scores are stored as strings, separately
                // from the integer HomeScore and VisitorScore. The model does nothing to keep the
                // string and integer scores consistent.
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

                b.HasIndex("FootballTournamentId");

                b.HasIndex("GroupId");

                b.HasIndex("HomeTeamId");

                b.HasIndex("StadiumId");

                b.HasIndex("StageId");

                b.HasIndex("VisitorTeamId");

                b.ToTable("FootballMatches");
            });

            // Events hang off a match through the nullable FootballMatchId and appear on it as its
            // Events collection. ExternalTeamId is a required integer that is not configured as a
            // foreign key, so it is not checked against FootballTeams. Minute and ExtraMinute are
            // separate required integers.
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

                b.Property<int>("Minute");

                b.Property<string>("Name");

                b.Property<string>("PlayerName");

                b.Property<int>("Type");

                b.HasKey("Id");

                b.HasIndex("FootballMatchId");

                b.ToTable("FootballMatchEvent");
            });

            // A lineup row has two links: FootballMatchId fills the match's Lineups collection,
            // and TeamId points to a FootballTeam that has no collection back. ExternalTeamId sits
            // beside TeamId as an unrelated plain integer, so the two can disagree without the
            // database checking.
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

            // FootballStadium keeps RemotePhotoUri and LocalPhotoPath as independent nullable
            // strings. Matches reach a stadium through their StadiumId, and the stadium has no
            // collection of matches.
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

            // FootballStage is mapped to a table named FootballStandings, so code or SQL that
            // addresses this table must use that name rather than the entity name. Stages belong
            // to a tournament through FootballTournamentId and are listed on it as Stages.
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

            // Teams belong to a tournament through the nullable FootballTournamentId and appear on
            // it as Teams. Match home and visitor sides, lineups and standings all point at
            // FootballTeams without a collection on the team, so a team's matches must be found by
            // querying those foreign keys.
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

            // A standing row links to three separate MatchRecord rows, Away, Home and Overall,
            // each through its own nullable key and index. It also links to a FootballTeam and to
            // its parent FootballGroup. The three record rows let one standing hold three
            // independent sets of figures, while Points and Position are required integers on the
            // standing itself.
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

            // FootballTournament has no foreign keys of its own. Groups, matches, stages and teams
            // point up to it and are exposed on it as Groups, Matches, Stages and Teams.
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

            // Guest is the principal for several relationships: AccommodationArrangements,
            // Activities and TravelArrangements point to it with collections, and TicketOwner
            // points to it with no collection back. Guest itself has no foreign keys. FilghtNumber
            // is used exactly as the entity names it, since the string must match the property.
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

            // GuestType stands alone. TicketOwner stores a required GuestTypeId and a
            // GuestTypeName, but no relationship ties them to this table, so the database does not
            // check that a given GuestTypeId exists here.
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

            // Location is the entity this migration changes. Latitude and Longitude are decimal
            // and Altitude is double, all three required, so a location always stores numbers for
            // them even when IsGeoLocation is false. GeofenceNotificationCount and the nullable
            // LastGeofenceNotification are kept for each location row.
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

                // What3Words is declared as a plain string with no length limit or IsRequired
                // call. This matches the nullable, unbounded column that Up adds, and the two
                // definitions must stay in step.
                b.Property<string>("What3Words");

                b.HasKey("Id");

                b.ToTable("Locations");
            });

            // MatchRecord holds one set of figures as required integers: GamesPlayed, Won, Draw,
            // Lost, GoalsScored, GoalsAgainst and Difference. The model does not derive Difference
            // from the goal columns; whatever the entity assigns is stored. Standings reach these
            // rows through their Away, Home and Overall keys.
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

            // MenuItem stores Type as a required integer and EntityExternalReference as a string,
            // with no relationship configured, so whatever row it refers to is located by code
            // rather than by a foreign key. Order and IsEnabled are required.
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

            // Message limits Category, From and To to 255 characters and Subject to 500, while
            // Body is unbounded. ReadDate and ArchiveDate are nullable, so a message can be stored
            // with neither set.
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

            // Note has a nullable DeleteDate alongside its required dates, so a row can carry a
            // deletion time while still remaining in the table. Title is limited to 500
            // characters, and Location is a free string rather than a link to Locations.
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

            // Maps to SocialFeedItems. ContentDate is a required column separate from CreatedDate,
            // and SocialFeedType is a required integer.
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

            // A ticket points to its TicketOwner through the nullable TicketOwnerId, and the owner
            // has no tickets collection. TicketCategory is stored both as a string and as a
            // nullable TicketCategoryId, and EventId is required, but none of these is configured
            // as a relationship.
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

                b.Property<int>("TicketStatus");

                b.HasKey("Id");

                b.HasIndex("TicketOwnerId");

                b.ToTable("Tickets");
            });

            // Approvals also point at TicketOwner through TicketOwnerId, but unlike tickets they
            // are listed on the owner as its ApprovalResponses collection. ApprovalType and
            // ApprovalResponse are required integers.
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

            // TicketOwner links to a Guest through the nullable GuestId, with no collection on
            // Guest. DOB is a required DateTime, so an owner that never sets it is stored with the
            // DateTime default. IsTermsAccepted is tracked separately from the shared
            // IsPolicyAccepted flag.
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

            // Maps to the Phrases table. SourcePhrase, Translation, Pronounciation, Audio and
            // Section are all nullable strings, and Pronounciation keeps that spelling to match
            // the entity property.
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

            // Scheduled ArrivalTime and DepartureTime are required, while the actual and estimated
            // times are nullable, so a row can be stored with only its scheduled times set.
            // EstimatedTravelDuration is a nullable TimeSpan whose storage type the database
            // provider chooses. GuestId links each row to Guest's TravelArrangements collection.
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

            // Relationships start here. Each Entity call names an entity already configured above
            // and adds to it. HasOne with no navigation name means the dependent has no reference
            // property to its principal, and WithMany names the collection on the principal. Every
            // foreign key in this section is a nullable int, so every relationship in the model is
            // optional.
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

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.ActivityGuestList", b =>
            {
                // Activty is both the navigation name and the stem of the foreign key column.
                // WithMany() with no argument means Activity has no collection of guest lists.
                b.HasOne("SOLVORO.Mobile.Data.Entity.Activity", "Activty")
                    .WithMany()
                    .HasForeignKey("ActivtyId");
            });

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

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballGroup", b =>
            {
                b.HasOne("SOLVORO.Mobile.Data.Entity.FootballTournament")
                    .WithMany("Groups")
                    .HasForeignKey("FootballTournamentId");
            });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballMatch", b =>
            {
                // This first relationship fills FootballTournament.Matches. The other five use
                // named navigations on the match together with WithMany(), so the group, team,
                // stadium and stage entities get no collection of matches from them.
                b.HasOne("SOLVORO.Mobile.Data.Entity.FootballTournament")
                    .WithMany("Matches")
                    .HasForeignKey("FootballTournamentId");

                b.HasOne("SOLVORO.Mobile.Data.Entity.FootballGroup", "Group")
                    .WithMany()
                    .HasForeignKey("GroupId");

                // HomeTeam and VisitorTeam target the same FootballTeam entity, so each is
                // configured with its own navigation and foreign key. With only one relationship,
                // the model could not tell the two sides apart.
                b.HasOne("SOLVORO.Mobile.Data.Entity.FootballTeam", "HomeTeam")
                    .WithMany()
                    .HasForeignKey("HomeTeamId");

                b.HasOne("SOLVORO.Mobile.Data.Entity.FootballStadium", "Stadium")
                    .WithMany()
                    .HasForeignKey("StadiumId");

                b.HasOne("SOLVORO.Mobile.Data.Entity.FootballStage", "Stage")
                    .WithMany()
                    .HasForeignKey("StageId");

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
                // The three MatchRecord links share a target type and are distinguished only by
                // their navigation names and keys, as with the two team links on FootballMatch.
                b.HasOne("SOLVORO.Mobile.Data.Entity.MatchRecord", "Away")
                    .WithMany()
                    .HasForeignKey("AwayId");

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

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.Ticket", b =>
            {
                // Ticket uses WithMany(), so TicketOwner gets no Tickets collection. The
                // TicketApproval relationship just below gives the same owner an ApprovalResponses
                // collection.
                b.HasOne("SOLVORO.Mobile.Data.Entity.TicketOwner", "TicketOwner")
                    .WithMany()
                    .HasForeignKey("TicketOwnerId");
            });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.TicketApproval", b =>
            {
                b.HasOne("SOLVORO.Mobile.Data.Entity.TicketOwner", "TicketOwner")
                    .WithMany("ApprovalResponses")
                    .HasForeignKey("TicketOwnerId");
            });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.TicketOwner", b =>
            {
                // The link from TicketOwner to Guest runs one way: the owner has a Guest
                // navigation, but Guest gets no collection of owners.
                b.HasOne("SOLVORO.Mobile.Data.Entity.Guest", "Guest")
                    .WithMany()
                    .HasForeignKey("GuestId");
            });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.TravelArrangement", b =>
            {
                // This last relationship gives Guest its TravelArrangements collection, alongside
                // the AccommodationArrangements and Activities collections set up earlier in this
                // section.
                b.HasOne("SOLVORO.Mobile.Data.Entity.Guest")
                    .WithMany("TravelArrangements")
                    .HasForeignKey("GuestId");
            });
#pragma warning restore 612, 618
        }
    }
}
