using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace SOLVORO.Mobile.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20190223184733_AddActiivtyImageType")]
    partial class AddActiivtyImageType
    {
        /// <summary>
        /// This is the full model as it stands after this migration. EF compares the next model
        /// against it to generate the next migration, so a hand edit that drifts from the entity
        /// classes produces spurious or missing schema changes. Entities are declared first and
        /// their relationships in a second pass further down, so every entity a relationship names
        /// is already known.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // Recorded by the EF tooling that generated this file. It is metadata only and does
            // not change the schema.
            modelBuilder
                .HasAnnotation("ProductVersion", "2.2.1-servicing-10028");

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.AccommodationArrangement", b =>
                {
                    // ValueGeneratedOnAdd makes the database assign Id on insert. Leave Id at zero
                    // when adding, and read the generated value back after SaveChanges. The same
                    // holds for every entity below.
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int>("AccommodationType");

                    // DateTime columns are stored as TEXT in SQLite and the DateTimeKind is not
                    // kept, so values read back as Unspecified. Local and UTC values must be kept
                    // consistent by the code that writes them.
                    b.Property<System.DateTime>("ArrivalTime");

                    b.Property<string>("BookingReference");

                    b.Property<System.DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<System.DateTime>("DepartureTime");

                    // EventUserId is a plain non-nullable int with no relationship configured, so
                    // the database never checks it against EventUsers. The same column appears on
                    // every entity, and an unset value is stored as zero rather than null.
                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<string>("Group");

                    // Nullable foreign key to Guests, configured in the relationship section below
                    // with the "AccommodationArrangements" collection.
                    b.Property<int?>("GuestId");

                    b.Property<System.DateTime>("LastUpdatedDate");

                    b.Property<string>("LoyaltyScheme");

                    b.Property<string>("LoyaltySchemeIdentifier");

                    b.Property<string>("Name");

                    // Cost is held as a string, so no arithmetic or numeric sorting is possible in
                    // a query.
                    b.Property<string>("TotalCost");

                    b.HasKey("Id");

                    // EF adds an index for each foreign key column by convention. These indexes
                    // come from that convention, not from a separate index declaration.
                    b.HasIndex("GuestId");

                    // The table name differs from some of the plural names used elsewhere. Queries
                    // in raw SQL must use the names passed to ToTable, not the entity names.
                    b.ToTable("AccommodationArrangement");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.Activity", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    // Enum-like values are stored as plain ints, so renumbering the enum members
                    // changes the meaning of rows already stored.
                    b.Property<int>("ActivityTimeType");

                    b.Property<int>("ActivityType");

                    b.Property<int>("Capacity");

                    b.Property<System.DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<string>("Description");

                    b.Property<System.DateTime>("EndDate");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<string>("ExternalSystemReference");

                    b.Property<int?>("GuestId");

                    b.Property<string>("HostName");

                    // Added by this migration together with LocalImagePath. Both are nullable
                    // strings, so activities created before it have null in both.
                    b.Property<string>("ImageUrl");

                    b.Property<bool>("IsHost");

                    b.Property<bool>("IsPublic");

                    // bool maps to INTEGER 0/1 in SQLite and is never null here; rows added before
                    // a bool column existed take the column default.
                    b.Property<bool>("IsRestrictedCapacity");

                    b.Property<System.DateTime>("LastUpdatedDate");

                    // Kept separate from ImageUrl so the remote address and the on-device copy can
                    // be stored independently; either can be null on its own.
                    b.Property<string>("LocalImagePath");

                    b.Property<string>("Location");

                    b.Property<string>("LocationExternalReference");

                    b.Property<string>("Name");

                    b.Property<int>("ShowDirectionType");

                    b.Property<System.DateTime>("StartDate");

                    b.HasKey("Id");

                    b.HasIndex("GuestId");

                    b.ToTable("Activities");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.ActivityGuestList", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    // Nullable, so a guest list may exist with no activity.
                    b.Property<int?>("ActivtyId");

                    b.Property<System.DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<System.DateTime>("LastUpdatedDate");

                    b.HasKey("Id");

                    b.HasIndex("ActivtyId");

                    b.ToTable("ActivityGuestLists");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.ActivityGuestListItem", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int?>("ActivityGuestListId");

                    // Null means the guest has not checked in; a value holds the check-in time.
                    b.Property<DateTime?>("CheckedIn");

                    b.Property<System.DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<string>("FirstName");

                    b.Property<string>("GuestEventExternalReference");

                    b.Property<string>("GuestExternalReference");

                    // Non-nullable flag stored in each row, so every item always has an explicit
                    // true or false.
                    b.Property<bool>("IsPendingSend");

                    b.Property<string>("LastName");

                    b.Property<System.DateTime>("LastUpdatedDate");

                    b.Property<string>("Title");

                    b.HasKey("Id");

                    b.HasIndex("ActivityGuestListId");

                    b.ToTable("ActivityGuestListItem");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.Contact", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Company");

                    // Nullable link to ContactList, paired with the "Contacts" collection below.
                    b.Property<int?>("ContactListId");

                    b.Property<System.DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<string>("EmailAddress");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<string>("JobRole");

                    b.Property<System.DateTime>("LastUpdatedDate");

                    b.Property<string>("Name");

                    b.Property<string>("Number");

                    b.HasKey("Id");

                    b.HasIndex("ContactListId");

                    b.ToTable("Contact");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.ContactList", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<System.DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    // EventId is a plain int with no relationship configured in this model.
                    b.Property<int>("EventId");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<System.DateTime>("LastUpdatedDate");

                    // SQLite does not enforce declared string lengths, so this 255 limit is not
                    // checked by the database. Any check on length has to happen in code before
                    // saving.
                    b.Property<string>("Name")
                        .HasMaxLength(255);

                    // Name used as it stands; the column carries the same spelling, so renaming
                    // the property means a column rename migration.
                    b.Property<int>("PermisssionId");

                    // Null means no publish date is set.
                    b.Property<DateTime?>("PublishDate");

                    b.Property<string>("Version");

                    b.HasKey("Id");

                    b.ToTable("ContactList");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.CurrencyRate", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("BaseCurrency");

                    b.Property<System.DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<System.DateTime>("LastUpdatedDate");

                    // Stored as TEXT on SQLite, like every decimal here, so server-side sorting or
                    // range filters on Rate compare strings rather than numbers.
                    b.Property<decimal>("Rate");

                    b.Property<string>("Symbol");

                    b.HasKey("Id");

                    b.ToTable("CurrencyRates");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.CustomContent", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<System.DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventId");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<System.DateTime>("LastUpdatedDate");

                    b.Property<string>("Name")
                        .HasMaxLength(255);

                    b.Property<int>("PermisssionId");

                    b.Property<DateTime?>("PublishDate");

                    b.Property<string>("Version");

                    b.HasKey("Id");

                    b.ToTable("CustomContents");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.CustomContentSection", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int>("ContentType");

                    b.Property<System.DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    // Nullable link to CustomContent, paired with the "Sections" collection below.
                    b.Property<int?>("CustomContentId");

                    b.Property<string>("Description");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<string>("ImageUrl");

                    b.Property<System.DateTime>("LastUpdatedDate");

                    b.Property<string>("LocalContentPath");

                    b.Property<string>("LocalImagePath");

                    b.Property<string>("Name");

                    // Order is a plain int with no uniqueness rule, so two sections may share a
                    // value and their relative order is then not fixed by this column.
                    b.Property<int>("Order");

                    b.Property<string>("UploadedFileUrl");

                    b.HasKey("Id");

                    b.HasIndex("CustomContentId");

                    b.ToTable("CustomContentSection");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.EventPolicy", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<System.DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventId");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<System.DateTime>("LastUpdatedDate");

                    // The 50-character limit is not enforced by SQLite, so longer names are still
                    // stored unless code rejects them.
                    b.Property<string>("Name")
                        .HasMaxLength(50);

                    b.Property<int>("PolicyType");

                    b.Property<string>("Text");

                    b.HasKey("Id");

                    b.ToTable("Policies");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.EventUser", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<System.DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<string>("EventExternalReference");

                    b.Property<string>("EventName");

                    // EventUsers carries its own EventUserId column besides Id. The two are
                    // separate values and nothing in the model ties them together.
                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<System.DateTime>("LastUpdatedDate");

                    b.Property<string>("SubscriptionExternalReference");

                    b.Property<string>("UniqueCode");

                    b.Property<string>("UserExternalReference");

                    b.Property<string>("Username");

                    b.HasKey("Id");

                    b.ToTable("EventUsers");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FAQ", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Answer");

                    b.Property<System.DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<System.DateTime>("LastUpdatedDate");

                    b.Property<int>("Order");

                    b.Property<string>("Question");

                    b.HasKey("Id");

                    b.ToTable("FAQs");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballGroup", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<System.DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventUserId");

                    // ExternalId is a non-nullable int alongside the string ExternalReference; an
                    // unset id is stored as zero.
                    b.Property<int>("ExternalId");

                    b.Property<string>("ExternalReference");

                    b.Property<int?>("FootballTournamentId");

                    b.Property<System.DateTime>("LastUpdatedDate");

                    b.Property<string>("Name");

                    b.Property<int>("Order");

                    b.HasKey("Id");

                    b.HasIndex("FootballTournamentId");

                    b.ToTable("FootballGroups");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballMatch", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<System.DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    // Null when there is no current minute to show, unlike HomeScore and
                    // VisitorScore, which are non-nullable and default to zero.
                    b.Property<int?>("CurrentMinute");

                    b.Property<int>("EventUserId");

                    b.Property<int>("ExternalId");

                    b.Property<string>("ExternalReference");

                    b.Property<string>("ExtraTimeScore");

                    b.Property<int?>("FootballTournamentId");

                    b.Property<string>("FullTimeScore");

                    // GroupId, HomeTeamId, StadiumId, StageId and VisitorTeamId are all nullable,
                    // so a match can be stored before any of them are known.
                    b.Property<int?>("GroupId");

                    b.Property<string>("HalfTimeScore");

                    // Penalty scores are nullable, so null can mean no shootout, while zero is a
                    // real score.
                    b.Property<int?>("HomePenaltyScore");

                    b.Property<int>("HomeScore");

                    b.Property<string>("HomeTeamFormation");

                    b.Property<int?>("HomeTeamId");

                    b.Property<bool>("IsLive");

                    b.Property<System.DateTime>("KickoffDate");

                    b.Property<System.DateTime>("LastUpdatedDate");

                    b.Property<string>("Name");

                    b.Property<int?>("StadiumId");

                    b.Property<int?>("StageId");

                    b.Property<int?>("VisitorPenaltyScore");

                    b.Property<int>("VisitorScore");

                    b.Property<string>("VisitorTeamFormation");

                    b.Property<int?>("VisitorTeamId");

                    b.HasKey("Id");

                    // One index per foreign key, six in all, each created by convention for the
                    // relationships configured below.
                    b.HasIndex("FootballTournamentId");

                    b.HasIndex("GroupId");

                    b.HasIndex("HomeTeamId");

                    b.HasIndex("StadiumId");

                    b.HasIndex("StageId");

                    b.HasIndex("VisitorTeamId");

                    b.ToTable("FootballMatches");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballMatchEvent", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<System.DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    // ExternalTeamId is a plain int, not a relationship, so it is not checked
                    // against FootballTeams.
                    b.Property<int>("ExternalTeamId");

                    // Non-nullable, so an event with no added time stores zero here.
                    b.Property<int>("ExtraMinute");

                    b.Property<int?>("FootballMatchId");

                    b.Property<System.DateTime>("LastUpdatedDate");

                    b.Property<int>("Minute");

                    b.Property<string>("Name");

                    b.Property<string>("PlayerName");

                    b.Property<int>("Type");

                    b.HasKey("Id");

                    b.HasIndex("FootballMatchId");

                    b.ToTable("FootballMatchEvent");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballMatchLineup", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<System.DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<int>("ExternalTeamId");

                    b.Property<int?>("FootballMatchId");

                    b.Property<int>("FormationPosition");

                    b.Property<System.DateTime>("LastUpdatedDate");

                    b.Property<string>("PlayerName");

                    b.Property<int>("PlayerNumber");

                    b.Property<string>("Position");

                    // TeamId is the configured link to FootballTeam; ExternalTeamId above is
                    // separate and not checked.
                    b.Property<int?>("TeamId");

                    b.HasKey("Id");

                    b.HasIndex("FootballMatchId");

                    b.HasIndex("TeamId");

                    b.ToTable("FootballMatchLineup");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballStadium", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int>("Capacity");

                    b.Property<string>("City");

                    b.Property<System.DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventUserId");

                    b.Property<int>("ExternalId");

                    b.Property<string>("ExternalReference");

                    b.Property<System.DateTime>("LastUpdatedDate");

                    // LocalPhotoPath and RemotePhotoUri are independent nullable strings; either
                    // may be set without the other.
                    b.Property<string>("LocalPhotoPath");

                    b.Property<string>("Name");

                    b.Property<string>("RemotePhotoUri");

                    b.HasKey("Id");

                    b.ToTable("FootballStadium");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballStage", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<System.DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventUserId");

                    b.Property<int>("ExternalId");

                    b.Property<string>("ExternalReference");

                    b.Property<int?>("FootballTournamentId");

                    b.Property<System.DateTime>("LastUpdatedDate");

                    b.Property<string>("Name");

                    b.Property<string>("RoundName");

                    b.HasKey("Id");

                    b.HasIndex("FootballTournamentId");

                    // The table for FootballStage is named FootballStandings. Raw SQL must use
                    // this table name, and changing it needs a migration.
                    b.ToTable("FootballStandings");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballTeam", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<System.DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventUserId");

                    b.Property<int>("ExternalId");

                    b.Property<string>("ExternalReference");

                    b.Property<int?>("FootballTournamentId");

                    b.Property<System.DateTime>("LastUpdatedDate");

                    // LocalLogoPath and RemoteLogoUri are independent nullable strings.
                    b.Property<string>("LocalLogoPath");

                    b.Property<string>("Name");

                    b.Property<string>("RemoteLogoUri");

                    b.HasKey("Id");

                    b.HasIndex("FootballTournamentId");

                    b.ToTable("FootballTeams");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballTeamStanding", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    // AwayId, HomeId and OverallId each point at a separate MatchRecord row, and
                    // each is nullable.
                    b.Property<int?>("AwayId");

                    b.Property<System.DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventUserId");

                    b.Property<int>("ExternalId");

                    b.Property<string>("ExternalReference");

                    b.Property<int?>("FootballGroupId");

                    b.Property<int?>("HomeId");

                    b.Property<System.DateTime>("LastUpdatedDate");

                    b.Property<int?>("OverallId");

                    // Points and Position are non-nullable and default to zero when not set.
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

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballTournament", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<System.DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventUserId");

                    b.Property<int>("ExternalId");

                    b.Property<string>("ExternalReference");

                    b.Property<System.DateTime>("LastUpdatedDate");

                    b.Property<string>("Name");

                    b.HasKey("Id");

                    b.ToTable("FootballTournaments");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.Guest", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<System.DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<string>("Description");

                    b.Property<string>("Email");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<string>("ExternalSystemReference");

                    b.Property<string>("FanId");

                    // Name used as it stands; the column carries the same spelling.
                    b.Property<string>("FilghtNumber");

                    b.Property<string>("FirstName");

                    b.Property<string>("HomeCurrency");

                    b.Property<string>("HomeTimezone");

                    b.Property<string>("LastName");

                    b.Property<System.DateTime>("LastUpdatedDate");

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

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.GuestType", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<System.DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventId");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<System.DateTime>("LastUpdatedDate");

                    b.Property<string>("Name");

                    b.HasKey("Id");

                    b.ToTable("GuestTypes");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.Location", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Address1");

                    b.Property<string>("Address2");

                    b.Property<double>("Altitude");

                    b.Property<string>("City");

                    b.Property<string>("Country");

                    b.Property<System.DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<string>("Facebook");

                    // Non-nullable counter that defaults to zero for new rows.
                    b.Property<int>("GeofenceNotificationCount");

                    b.Property<string>("HeroImageUrl");

                    b.Property<bool>("IsGeoLocation");

                    // Null means no geofence notification has been recorded for this location.
                    b.Property<DateTime?>("LastGeofenceNotification");

                    b.Property<System.DateTime>("LastUpdatedDate");

                    // EF Core's SQLite provider stores decimal as TEXT. Values round-trip exactly,
                    // but ordering or comparing them inside a SQL query compares text rather than
                    // numbers, for example "10.5" sorts before "9.1".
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

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.MatchRecord", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<System.DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    // Difference is stored as its own column rather than worked out from
                    // GoalsScored and GoalsAgainst, so nothing in the schema keeps it in step with
                    // them. For example, 7 scored and 3 against gives 4 only if the writer stores
                    // 4.
                    b.Property<int>("Difference");

                    b.Property<int>("Draw");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<int>("GamesPlayed");

                    b.Property<int>("GoalsAgainst");

                    b.Property<int>("GoalsScored");

                    b.Property<System.DateTime>("LastUpdatedDate");

                    b.Property<int>("Lost");

                    b.Property<int>("Won");

                    b.HasKey("Id");

                    b.ToTable("MatchRecord");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.MenuItem", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<System.DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<string>("Description");

                    // Stored as a string reference, not a foreign key, so the database does not
                    // check what it points to.
                    b.Property<string>("EntityExternalReference");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<string>("Icon");

                    b.Property<bool>("IsEnabled");

                    b.Property<System.DateTime>("LastUpdatedDate");

                    b.Property<int>("Order");

                    b.Property<string>("Title");

                    b.Property<int>("Type");

                    b.HasKey("Id");

                    b.ToTable("MenuItems");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.Message", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    // ArchiveDate and ReadDate are nullable; null means the message has not been
                    // archived or read.
                    b.Property<DateTime?>("ArchiveDate");

                    b.Property<string>("Body");

                    b.Property<string>("Category")
                        .HasMaxLength(255);

                    b.Property<System.DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<string>("From")
                        .HasMaxLength(255);

                    b.Property<System.DateTime>("LastUpdatedDate");

                    b.Property<string>("MessageReference");

                    b.Property<DateTime?>("ReadDate");

                    // The 500 limit on Subject, like the 255 limits on Category, From and To, is
                    // not enforced by SQLite.
                    b.Property<string>("Subject")
                        .HasMaxLength(500);

                    b.Property<string>("To")
                        .HasMaxLength(255);

                    b.HasKey("Id");

                    b.ToTable("Messages");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.Note", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Body");

                    b.Property<System.DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    // Null means the note has not been deleted. A set value marks the note without
                    // removing the row.
                    b.Property<DateTime?>("DeleteDate");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<System.DateTime>("LastUpdatedDate");

                    b.Property<string>("Location");

                    // The 500-character limit is recorded in the model but SQLite stores longer
                    // titles as given.
                    b.Property<string>("Title")
                        .HasMaxLength(500);

                    b.HasKey("Id");

                    b.ToTable("Notes");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.SocialFeedContent", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Content");

                    // Non-nullable, so every feed item carries a content date.
                    b.Property<DateTime>("ContentDate");

                    b.Property<System.DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<string>("ImageUrl");

                    b.Property<System.DateTime>("LastUpdatedDate");

                    b.Property<string>("MediaUrl");

                    b.Property<int>("SocialFeedType");

                    b.Property<string>("Url");

                    b.HasKey("Id");

                    b.ToTable("SocialFeedItems");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.Ticket", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("ApprovalReason");

                    b.Property<string>("Block");

                    b.Property<System.DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventId");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<string>("FixtureNumber");

                    b.Property<bool>("IsPendingSend");

                    b.Property<System.DateTime>("LastUpdatedDate");

                    b.Property<string>("Row");

                    b.Property<string>("SeatNumber");

                    b.Property<string>("TicketCategory");

                    // TicketCategoryId is a plain nullable int with no relationship configured,
                    // next to the TicketCategory string.
                    b.Property<int?>("TicketCategoryId");

                    b.Property<string>("TicketNumber");

                    b.Property<int?>("TicketOwnerId");

                    // Status is stored as an int, so reordering the enum members changes the
                    // meaning of rows already stored.
                    b.Property<int>("TicketStatus");

                    b.HasKey("Id");

                    b.HasIndex("TicketOwnerId");

                    b.ToTable("Tickets");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.TicketApproval", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int>("ApprovalResponse");

                    b.Property<int>("ApprovalType");

                    b.Property<System.DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventId");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<System.DateTime>("LastUpdatedDate");

                    b.Property<string>("Notes");

                    b.Property<int?>("TicketOwnerId");

                    b.HasKey("Id");

                    b.HasIndex("TicketOwnerId");

                    b.ToTable("TicketApproval");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.TicketOwner", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Address");

                    b.Property<System.DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    // Non-nullable, so an unset date of birth is stored as DateTime.MinValue
                    // rather than null.
                    b.Property<DateTime>("DOB");

                    b.Property<int>("EventId");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<string>("FanId");

                    b.Property<int?>("GuestId");

                    // Not a configured foreign key, so it is not checked against GuestTypes.
                    b.Property<int>("GuestTypeId");

                    b.Property<string>("GuestTypeName");

                    b.Property<bool>("IsTermsAccepted");

                    b.Property<System.DateTime>("LastUpdatedDate");

                    b.Property<string>("Name");

                    b.Property<string>("Signature");

                    b.Property<string>("TermsAndConditions");

                    b.Property<string>("TransferReason");

                    b.HasKey("Id");

                    b.HasIndex("GuestId");

                    b.ToTable("TicketOwner");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.TranslatedPhrase", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Audio");

                    b.Property<System.DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<System.DateTime>("LastUpdatedDate");

                    // Name used as it stands; the column carries the same spelling.
                    b.Property<string>("Pronounciation");

                    b.Property<string>("Section");

                    b.Property<string>("SourcePhrase");

                    b.Property<string>("Translation");

                    b.HasKey("Id");

                    b.ToTable("Phrases");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.TravelArrangement", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    // ActualArrivalTime and ActualDepartureTime are nullable, so an unset value
                    // reads back as null rather than a default date. The scheduled ArrivalTime and
                    // DepartureTime are always set.
                    b.Property<DateTime?>("ActualArrivalTime");

                    b.Property<DateTime?>("ActualDepartureTime");

                    b.Property<string>("AirlineLogoPath");

                    b.Property<string>("ArrivalStationCode");

                    b.Property<string>("ArrivalStationDescription");

                    b.Property<System.DateTime>("ArrivalTime");

                    b.Property<string>("BookingReference");

                    b.Property<string>("Carrier");

                    b.Property<string>("CarrierCode");

                    b.Property<string>("ConfirmationReference");

                    b.Property<System.DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<string>("DepartureStationCode");

                    b.Property<string>("DepartureStationDescription");

                    b.Property<System.DateTime>("DepartureTime");

                    b.Property<DateTime?>("EstimatedDepartureTime");

                    // SQLite has no interval type, so the provider stores TimeSpan as TEXT. Null
                    // means no estimate is held.
                    b.Property<TimeSpan?>("EstimatedTravelDuration");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<string>("FlightAwareExternalReference");

                    b.Property<int?>("GuestId");

                    // Non-nullable flag; cancelled arrangements stay in the table with this set to
                    // true rather than being removed.
                    b.Property<bool>("IsCancelled");

                    b.Property<System.DateTime>("LastUpdatedDate");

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

            // Relationships are configured separately from the property lists above. Every foreign
            // key in this model is a nullable int, so every relationship is optional: a dependent
            // row may exist with no principal, and code that walks these links has to handle null.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.AccommodationArrangement", b =>
                {
                    // Optional link to Guest with the "AccommodationArrangements" collection;
                    // GuestId may be null.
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

            // The navigation "Activty" and the key "ActivtyId" are names used as they stand. The
            // column in the database is called ActivtyId, so renaming the property means a column
            // rename migration.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.ActivityGuestList", b =>
                {
                    b.HasOne("SOLVORO.Mobile.Data.Entity.Activity", "Activty")
                        .WithMany()
                        .HasForeignKey("ActivtyId");
                });

            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.ActivityGuestListItem", b =>
                {
                    // Items belong to a guest list through the "Guests" collection on
                    // ActivityGuestList; the key is nullable, so an item may exist with no list.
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

            // FootballMatch has two foreign keys to FootballTeam, HomeTeamId and VisitorTeamId.
            // The named navigations "HomeTeam" and "VisitorTeam" keep the two relationships
            // distinct; without them EF could not pair each key with its navigation. The
            // tournament link uses the "Matches" collection on FootballTournament, while the
            // group, team, stadium and stage links have no inverse collection.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballMatch", b =>
                {
                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballTournament")
                        .WithMany("Matches")
                        .HasForeignKey("FootballTournamentId");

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

                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballTeam", "VisitorTeam")
                        .WithMany()
                        .HasForeignKey("VisitorTeamId");
                });

            // Match events hang off the "Events" collection on FootballMatch through a nullable
            // key.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballMatchEvent", b =>
                {
                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballMatch")
                        .WithMany("Events")
                        .HasForeignKey("FootballMatchId");
                });

            // A lineup row links both to its match, through the "Lineups" collection, and to a
            // team through the named "Team" navigation. These are two separate optional keys.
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

            // A standing points at MatchRecord three times, through AwayId, HomeId and OverallId.
            // Each link needs its own named navigation and its own foreign key because all three
            // target the same type. WithMany() with no argument means MatchRecord has no
            // collection back to standings.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballTeamStanding", b =>
                {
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

            // Ticket reaches TicketOwner through a navigation but TicketOwner has no collection of
            // tickets. TicketApproval below, by contrast, is paired with the "ApprovalResponses"
            // collection. Adding an inverse collection here would change the model and appear in
            // the next migration.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.Ticket", b =>
                {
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

            // TicketOwner links to Guest through GuestId, and Guest has no collection of ticket
            // owners. GuestTypeId on TicketOwner is a plain int, not a configured relationship, so
            // no foreign key constraint checks it.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.TicketOwner", b =>
                {
                    b.HasOne("SOLVORO.Mobile.Data.Entity.Guest", "Guest")
                        .WithMany()
                        .HasForeignKey("GuestId");
                });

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
