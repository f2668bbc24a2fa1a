/*
 * Adds a SpecialRequirement table to the app's SQLite-backed EF Core schema and records the whole
 * entity model as it stands after that change. Up creates the table with an auto-incrementing key,
 * a nullable GuestId foreign key to Guests and an index on GuestId. Down drops the table again,
 * and the key and index go with it. BuildTargetModel first declares each entity's columns, keys,
 * indexes and table names. A second pass then wires the relationships between them, so every
 * entity a relationship names is already declared when it is linked.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace SOLVORO.Mobile.Data.Migrations {
    /// <summary>
    /// Binds this migration to AppDbContext, so the EF Core tools apply it only when migrating that
    /// context. The Migration attribute below gives the identifier that EF sorts migrations by. EF
    /// writes that identifier into its history table once Up has run, which is how it knows not to
    /// apply the migration twice.
    /// </summary>
    [DbContext(typeof(AppDbContext))]
    [Migration("20190605181916_AddSpecialRequirement")]
    public class AddSpecialRequirement: Migration {
        /// <summary>
        /// Moves the schema forward in two steps: it creates the table, then indexes its GuestId
        /// column. The order matters, because CreateIndex names the table and would fail if the
        /// table did not exist yet. The foreign key points at Guests.Id, so the Guests table must
        /// already be in the database when this runs; this migration refers to it but never creates
        /// it.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Column nullability follows the property types. The int, bool and DateTime columns
            // are NOT NULL, while the string columns, UploadDate and GuestId accept NULL, so a
            // requirement can be stored with no guest and no upload date. SpecialRequirementType
            // is stored as a plain integer. The Sqlite:Autoincrement annotation on Id makes SQLite
            // hand out increasing keys that are never reused: with rows 1, 2 and 3, deleting 3 and
            // inserting again yields 4, not 3.
            migrationBuilder.CreateTable(
                name: "SpecialRequirement",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    CreatedDate = table.Column<System.DateTime>(nullable: false),
                    Culture = table.Column<string>(nullable: true),
                    LastUpdatedDate = table.Column<System.DateTime>(nullable: false),
                    ExternalReference = table.Column<string>(nullable: true),
                    EventUserId = table.Column<int>(nullable: false),
                    IsPolicyAccepted = table.Column<bool>(nullable: false),
                    SpecialRequirementType = table.Column<int>(nullable: false),
                    Description = table.Column<string>(nullable: true),
                    UploadDate = table.Column<System.DateTime>(nullable: true),
                    GuestId = table.Column<int>(nullable: true)
                },
                constraints: table =>
                {
                    // Follows EF Core's PK_<table> naming. BuildTargetModel describes the same key
                    // as HasKey("Id") on the SpecialRequirement entity.
                    table.PrimaryKey("PK_SpecialRequirement", x => x.Id);
                    // Restrict means that, where SQLite enforces foreign keys, the database
                    // refuses to delete a Guests row while a SpecialRequirement row still refers
                    // to it. For example, deleting guest 5 fails while any requirement has GuestId
                    // 5. The snapshot leaves delete behaviour unset for this optional link. EF
                    // Core's default for optional relationships, ClientSetNull, appears at
                    // database level as Restrict, and EF itself sets GuestId to null on dependents
                    // it is tracking.
                    table.ForeignKey(
                        name: "FK_SpecialRequirement_Guests_GuestId",
                        column: x => x.GuestId,
                        principalTable: "Guests",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                });

            // Indexes GuestId so that finding one guest's requirements, or checking references
            // when a guest is deleted, need not scan the whole table. EF Core creates an index for
            // each foreign key by convention, which is why the snapshot lists HasIndex("GuestId")
            // for this entity. The index is not unique, so many requirements may share one guest,
            // and rows with a NULL GuestId are indexed too.
            migrationBuilder.CreateIndex(
                name: "IX_SpecialRequirement_GuestId",
                table: "SpecialRequirement",
                column: "GuestId");
        }

        /// <summary>
        /// Reverses Up by dropping the whole table. Its primary key, foreign key and GuestId index
        /// belong to the table and disappear with it, so no separate DropIndex or DropForeignKey
        /// step is needed. Every stored special requirement is lost on rollback. The Guests table
        /// is untouched, because only the dependent side held the link.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "SpecialRequirement");
        }

        /// <summary>
        /// Describes the full model as it stands after this migration. Entities are named by
        /// string, not by CLR type, so the description does not depend on the entity classes as
        /// they exist later. EF Core reads this as the migration's target model. Editing it changes
        /// no database schema; only Up and Down issue schema operations.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // Records the tooling version that generated this model as an annotation. It is
            // metadata only and creates nothing in the database.
            modelBuilder
                .HasAnnotation("ProductVersion", "2.2.4-servicing-10062");

            // First pass: properties, keys, indexes and table names only; relationships come
            // later. Id, CreatedDate, Culture, LastUpdatedDate, ExternalReference, EventUserId and
            // IsPolicyAccepted recur in each entity of this model. GuestId is int?, which makes
            // the Guest link configured in the second pass optional, so an arrangement may exist
            // with no guest.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.AccommodationArrangement", b =>
                {
                    // ValueGeneratedOnAdd marks the key as produced by the database on insert,
                    // matching the autoincrement column Up declares for SpecialRequirement. A new
                    // entity is saved without an Id and receives its value back after saving.
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    // An integer column; the snapshot records only the storage type, not what its
                    // values mean.
                    b.Property<int>("AccommodationType");

                    b.Property<System.DateTime>("ArrivalTime");

                    b.Property<string>("BookingReference");

                    b.Property<System.DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<System.DateTime>("DepartureTime");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<string>("Group");

                    // Nullable foreign key column for the optional Guest relationship declared
                    // near the end of the method. A NULL here means no guest.
                    b.Property<int?>("GuestId");

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<System.DateTime>("LastUpdatedDate");

                    b.Property<string>("LoyaltyScheme");

                    b.Property<string>("LoyaltySchemeIdentifier");

                    b.Property<string>("Name");

                    b.Property<string>("TotalCost");

                    b.HasKey("Id");

                    // The index that EF Core's convention gives the GuestId foreign key, named
                    // IX_AccommodationArrangement_GuestId in the same way Up names
                    // IX_SpecialRequirement_GuestId.
                    b.HasIndex("GuestId");

                    // Table names in this model mix singular and plural forms, so raw SQL must use
                    // each name exactly as ToTable gives it.
                    b.ToTable("AccommodationArrangement");
                });

            // Activity rows can belong to a guest through GuestId, and ActivityGuestList points at
            // Activity through ActivtyId in the second pass. IsEnableCheckin, IsHost, IsPublic and
            // IsRestrictedCapacity are NOT NULL booleans, so each row stores an explicit value
            // rather than NULL.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.Activity", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int>("ActivityTimeType");

                    b.Property<int>("ActivityType");

                    // Capacity is a NOT NULL integer, so a row always stores a number here even
                    // when IsRestrictedCapacity is false.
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

                    b.Property<string>("ImageUrl");

                    b.Property<bool>("IsEnableCheckin");

                    b.Property<bool>("IsHost");

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<bool>("IsPublic");

                    b.Property<bool>("IsRestrictedCapacity");

                    b.Property<System.DateTime>("LastUpdatedDate");

                    b.Property<string>("LocalImagePath");

                    b.Property<string>("Location");

                    b.Property<string>("LocationExternalReference");

                    b.Property<string>("Name");

                    // A NOT NULL integer. Zero is stored like any other value; nothing in the
                    // schema gives it a special meaning.
                    b.Property<int>("ReminderNotificationInMinutes");

                    b.Property<string>("ReminderText");

                    b.Property<int>("ShowDirectionType");

                    // StartDate and EndDate are DateTime columns, which carry no offset. The zone
                    // name is kept in the separate Timezone string column.
                    b.Property<System.DateTime>("StartDate");

                    b.Property<string>("Timezone");

                    b.HasKey("Id");

                    b.HasIndex("GuestId");

                    // Plural table name, unlike the singular AccommodationArrangement above.
                    b.ToTable("Activities");
                });

            // The list's link to Activity runs through ActivtyId. That spelling is used verbatim
            // for the column, the index below and the navigation named in the second pass.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.ActivityGuestList", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    // Nullable, so a guest list may exist without an activity.
                    b.Property<int?>("ActivtyId");

                    b.Property<System.DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<System.DateTime>("LastUpdatedDate");

                    b.HasKey("Id");

                    b.HasIndex("ActivtyId");

                    b.ToTable("ActivityGuestLists");
                });

            // Items hang off an ActivityGuestList through ActivityGuestListId, and the list
            // exposes them as a collection in the second pass. CheckedIn is nullable, so an item
            // can be stored with no check-in time. IsPendingSend is a NOT NULL flag.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.ActivityGuestListItem", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int?>("ActivityGuestListId");

                    // A nullable DateTime, unlike the NOT NULL CreatedDate and LastUpdatedDate.
                    b.Property<DateTime?>("CheckedIn");

                    b.Property<System.DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<string>("FirstName");

                    b.Property<string>("GuestEventExternalReference");

                    b.Property<string>("GuestExternalReference");

                    b.Property<bool>("IsPendingSend");

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<string>("LastName");

                    b.Property<System.DateTime>("LastUpdatedDate");

                    b.Property<string>("Title");

                    b.HasKey("Id");

                    b.HasIndex("ActivityGuestListId");

                    b.ToTable("ActivityGuestListItem");
                });

            // A contact belongs, optionally, to a ContactList through ContactListId. The index on
            // that column serves the Contacts collection configured later.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.Contact", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Company");

                    b.Property<int?>("ContactListId");

                    b.Property<System.DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<string>("EmailAddress");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<string>("JobRole");

                    b.Property<System.DateTime>("LastUpdatedDate");

                    b.Property<string>("Name");

                    b.Property<string>("Number");

                    // Only Id is a key. No uniqueness is declared on EmailAddress or Number, so
                    // duplicates are allowed.
                    b.HasKey("Id");

                    b.HasIndex("ContactListId");

                    b.ToTable("Contact");
                });

            // ContactList is a principal only: it holds no foreign keys itself, and Contact rows
            // point at it. EventId and PermisssionId are plain integer columns with no
            // relationship configured, so the database does not check them against any table.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.ContactList", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<System.DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventId");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<System.DateTime>("LastUpdatedDate");

                    // The 255-character limit lives in the model. SQLite does not enforce declared
                    // lengths on text columns, so longer strings are still stored there.
                    b.Property<string>("Name")
                        .HasMaxLength(255);

                    b.Property<int>("PermisssionId");

                    // Nullable, so a list can be stored without a publish date. Version is a free
                    // string.
                    b.Property<DateTime?>("PublishDate");

                    b.Property<string>("Version");

                    b.HasKey("Id");

                    b.ToTable("ContactList");
                });

            // CurrencyRate has no foreign keys and no indexes besides its key. BaseCurrency and
            // Symbol are not unique, so several rows may hold the same pair.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.CurrencyRate", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("BaseCurrency");

                    b.Property<System.DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<System.DateTime>("LastUpdatedDate");

                    // Rate is a decimal with no precision set in the model.
                    b.Property<decimal>("Rate");

                    b.Property<string>("Symbol");

                    b.HasKey("Id");

                    b.ToTable("CurrencyRates");
                });

            // CustomContent has the same columns as ContactList, including the 255-character Name,
            // the nullable PublishDate, the string Version and the unchecked EventId and
            // PermisssionId integers.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.CustomContent", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<System.DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventId");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<System.DateTime>("LastUpdatedDate");

                    b.Property<string>("Name")
                        .HasMaxLength(255);

                    b.Property<int>("PermisssionId");

                    b.Property<DateTime?>("PublishDate");

                    b.Property<string>("Version");

                    b.HasKey("Id");

                    b.ToTable("CustomContents");
                });

            // Sections belong to a CustomContent through the nullable CustomContentId. The parent
            // exposes them as Sections in the second pass.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.CustomContentSection", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int>("ContentType");

                    b.Property<System.DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int?>("CustomContentId");

                    b.Property<string>("Description");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<string>("ImageUrl");

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<System.DateTime>("LastUpdatedDate");

                    b.Property<string>("LocalContentPath");

                    b.Property<string>("LocalImagePath");

                    b.Property<string>("Name");

                    // Order is a NOT NULL integer with no unique index, so two sections of the
                    // same content may share a value, and any sort by it must allow ties.
                    b.Property<int>("Order");

                    b.Property<string>("UploadedFileUrl");

                    b.HasKey("Id");

                    b.HasIndex("CustomContentId");

                    b.ToTable("CustomContentSection");
                });

            // The entity is DashboardWidget but the table is Widgets, so SQL against the database
            // must use Widgets. Order and Type are NOT NULL integers, and IsEnabled is a NOT NULL
            // flag.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.DashboardWidget", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<System.DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalLinkUri");

                    b.Property<string>("ExternalReference");

                    b.Property<string>("Header");

                    b.Property<bool>("IsEnabled");

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<System.DateTime>("LastUpdatedDate");

                    b.Property<string>("LocalImagePath");

                    b.Property<int>("Order");

                    b.Property<int>("Type");

                    b.Property<string>("UploadedImageUri");

                    b.Property<string>("WidgetText");

                    b.HasKey("Id");

                    b.ToTable("Widgets");
                });

            // EventPolicy is stored in the Policies table. EventId is a plain integer with no
            // relationship configured.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.EventPolicy", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<System.DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventId");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<System.DateTime>("LastUpdatedDate");

                    // Name is capped at 50 characters in the model, shorter than the 255 used by
                    // ContactList and CustomContent. As with every limit here, SQLite itself does
                    // not enforce it.
                    b.Property<string>("Name")
                        .HasMaxLength(50);

                    b.Property<int>("PolicyType");

                    b.Property<string>("Text");

                    b.HasKey("Id");

                    b.ToTable("Policies");
                });

            // EventUser has its own EventUserId column beside the generated Id. No relationship
            // links the EventUserId columns of the other entities to this table, so the database
            // does not check those values.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.EventUser", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<System.DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<string>("EventExternalReference");

                    b.Property<string>("EventName");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<System.DateTime>("LastUpdatedDate");

                    b.Property<string>("SubscriptionExternalReference");

                    b.Property<string>("UniqueCode");

                    b.Property<string>("UserExternalReference");

                    b.Property<string>("Username");

                    b.HasKey("Id");

                    b.ToTable("EventUsers");
                });

            // FAQs has no foreign keys. Order is a NOT NULL integer with no unique index, so ties
            // are possible.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FAQ", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Answer");

                    b.Property<System.DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<System.DateTime>("LastUpdatedDate");

                    b.Property<int>("Order");

                    b.Property<string>("Question");

                    b.HasKey("Id");

                    b.ToTable("FAQs");
                });

            // A group belongs to a FootballTournament through FootballTournamentId, and the second
            // pass gives it a Standings collection of FootballTeamStanding rows. ExternalId is a
            // NOT NULL integer kept apart from the generated Id, with no index or uniqueness
            // declared on it.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballGroup", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<System.DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventUserId");

                    b.Property<int>("ExternalId");

                    b.Property<string>("ExternalReference");

                    b.Property<int?>("FootballTournamentId");

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<System.DateTime>("LastUpdatedDate");

                    b.Property<string>("Name");

                    b.Property<int>("Order");

                    b.HasKey("Id");

                    b.HasIndex("FootballTournamentId");

                    b.ToTable("FootballGroups");
                });

            // FootballMatch has more foreign keys than any other entity here: tournament, group,
            // home team, visitor team, stadium and stage. All six are nullable, and each is
            // indexed below. HomeScore and VisitorScore are NOT NULL integers. The penalty scores
            // and CurrentMinute are nullable integers, and the half-time, full-time and extra-time
            // scores are free strings.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballMatch", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<System.DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int?>("CurrentMinute");

                    b.Property<int>("EventUserId");

                    b.Property<int>("ExternalId");

                    b.Property<string>("ExternalReference");

                    b.Property<string>("ExtraTimeScore");

                    b.Property<int?>("FootballTournamentId");

                    b.Property<string>("FullTimeScore");

                    b.Property<int?>("GroupId");

                    b.Property<string>("HalfTimeScore");

                    // Nullable, so a match can hold no penalty score, as distinct from a penalty
                    // score of zero.
                    b.Property<int?>("HomePenaltyScore");

                    b.Property<int>("HomeScore");

                    b.Property<string>("HomeTeamFormation");

                    b.Property<int?>("HomeTeamId");

                    b.Property<bool>("IsLive");

                    b.Property<bool>("IsPolicyAccepted");

                    // KickoffDate is NOT NULL, so every stored match has a kickoff value.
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

                    // One index for each of the six foreign key columns, matching the six
                    // relationships the second pass sets up for FootballMatch.
                    b.HasIndex("FootballTournamentId");

                    b.HasIndex("GroupId");

                    b.HasIndex("HomeTeamId");

                    b.HasIndex("StadiumId");

                    b.HasIndex("StageId");

                    b.HasIndex("VisitorTeamId");

                    b.ToTable("FootballMatches");
                });

            // Events hang off a match through FootballMatchId, which the match exposes as Events.
            // ExternalTeamId is a plain integer, not a foreign key, so it is never checked against
            // FootballTeams. Minute and ExtraMinute are both NOT NULL integers.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballMatchEvent", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<System.DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<int>("ExternalTeamId");

                    b.Property<int>("ExtraMinute");

                    b.Property<int?>("FootballMatchId");

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<System.DateTime>("LastUpdatedDate");

                    b.Property<int>("Minute");

                    b.Property<string>("Name");

                    b.Property<string>("PlayerName");

                    b.Property<int>("Type");

                    b.HasKey("Id");

                    b.HasIndex("FootballMatchId");

                    b.ToTable("FootballMatchEvent");
                });

            // A lineup row links to its match through FootballMatchId and, separately, to a
            // FootballTeam through TeamId. It also keeps ExternalTeamId as an unchecked integer,
            // so TeamId and ExternalTeamId can be set independently of each other.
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

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<System.DateTime>("LastUpdatedDate");

                    b.Property<string>("PlayerName");

                    // PlayerNumber and FormationPosition are NOT NULL integers, and Position is a
                    // string beside them.
                    b.Property<int>("PlayerNumber");

                    b.Property<string>("Position");

                    b.Property<int?>("TeamId");

                    b.HasKey("Id");

                    b.HasIndex("FootballMatchId");

                    b.HasIndex("TeamId");

                    b.ToTable("FootballMatchLineup");
                });

            // FootballStadium has no foreign keys; matches point at it through
            // FootballMatch.StadiumId. LocalPhotoPath and RemotePhotoUri are separate nullable
            // strings.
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

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<System.DateTime>("LastUpdatedDate");

                    b.Property<string>("LocalPhotoPath");

                    b.Property<string>("Name");

                    b.Property<string>("RemotePhotoUri");

                    b.HasKey("Id");

                    b.ToTable("FootballStadium");
                });

            // The entity is FootballStage but the table is named FootballStandings, while team
            // standings live in the FootballTeamStanding table. SQL must use these table names as
            // written.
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

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<System.DateTime>("LastUpdatedDate");

                    b.Property<string>("Name");

                    // RoundName is a free string beside Name; neither is unique.
                    b.Property<string>("RoundName");

                    b.HasKey("Id");

                    b.HasIndex("FootballTournamentId");

                    b.ToTable("FootballStandings");
                });

            // A team belongs to a tournament through FootballTournamentId. Matches (home and
            // visitor), lineups and standings also refer to teams, but the team side gets no
            // collections for those links.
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

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<System.DateTime>("LastUpdatedDate");

                    b.Property<string>("LocalLogoPath");

                    b.Property<string>("Name");

                    b.Property<string>("RemoteLogoUri");

                    b.HasKey("Id");

                    b.HasIndex("FootballTournamentId");

                    b.ToTable("FootballTeams");
                });

            // A standing holds three separate MatchRecord references (AwayId, HomeId and
            // OverallId), plus a team and an owning group. That makes five nullable foreign keys,
            // each indexed below. Points and Position are NOT NULL integers.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballTeamStanding", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int?>("AwayId");

                    b.Property<System.DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventUserId");

                    b.Property<int>("ExternalId");

                    b.Property<string>("ExternalReference");

                    b.Property<int?>("FootballGroupId");

                    b.Property<int?>("HomeId");

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<System.DateTime>("LastUpdatedDate");

                    // OverallId is one of the three MatchRecord keys. The navigation names given
                    // in the second pass are what keep the three relationships apart.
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

            // FootballTournament is the root of the football entities. Groups, matches, stages and
            // teams each point at it through FootballTournamentId, and the second pass gives it a
            // collection for each.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballTournament", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<System.DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventUserId");

                    b.Property<int>("ExternalId");

                    b.Property<string>("ExternalReference");

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<System.DateTime>("LastUpdatedDate");

                    b.Property<string>("Name");

                    b.HasKey("Id");

                    b.ToTable("FootballTournaments");
                });

            // Guests is the table that SpecialRequirement's foreign key in Up refers to. Apart
            // from Id, CreatedDate, LastUpdatedDate, EventUserId and IsPolicyAccepted, every
            // column here is a nullable string. In this model Guest owns five collections
            // (AccommodationArrangements, Activities, RequiredDocuments, SpecialRequirements and
            // TravelArrangements), and TicketOwner refers to it without a collection.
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

                    b.Property<string>("FilghtNumber");

                    b.Property<string>("FirstName");

                    b.Property<string>("HomeCurrency");

                    b.Property<string>("HomeTimezone");

                    b.Property<bool>("IsPolicyAccepted");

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

                    // The key that the foreign keys of five dependent entities, and
                    // TicketOwner.GuestId, refer to.
                    b.HasKey("Id");

                    b.ToTable("Guests");
                });

            // GuestTypes takes part in no relationship in this model. TicketOwner.GuestTypeId is a
            // plain integer, not a foreign key to this table.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.GuestType", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<System.DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventId");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<System.DateTime>("LastUpdatedDate");

                    b.Property<string>("Name");

                    b.HasKey("Id");

                    b.ToTable("GuestTypes");
                });

            // Location has no foreign keys, and Activity refers to a location only through string
            // columns. Latitude and Longitude are decimals while Altitude is a double.
            // LastGeofenceNotification is nullable, whereas GeofenceNotificationCount is a NOT
            // NULL integer.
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

                    b.Property<int>("GeofenceNotificationCount");

                    b.Property<string>("HeroImageUrl");

                    b.Property<bool>("IsGeoLocation");

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<DateTime?>("LastGeofenceNotification");

                    b.Property<System.DateTime>("LastUpdatedDate");

                    // Decimal coordinates with no precision configured in the model.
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

            // MatchRecord holds only NOT NULL integer tallies plus the shared columns. It has no
            // foreign keys and is reached from FootballTeamStanding through three separate
            // references. Difference is a stored column, not computed from the other columns by
            // the schema.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.MatchRecord", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<System.DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("Difference");

                    b.Property<int>("Draw");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<int>("GamesPlayed");

                    b.Property<int>("GoalsAgainst");

                    b.Property<int>("GoalsScored");

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<System.DateTime>("LastUpdatedDate");

                    b.Property<int>("Lost");

                    b.Property<int>("Won");

                    b.HasKey("Id");

                    b.ToTable("MatchRecord");
                });

            // MenuItem has no foreign keys. EntityExternalReference is a string column, so any
            // link it expresses is not checked by the database. Order and Type are NOT NULL
            // integers.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.MenuItem", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<System.DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<string>("Description");

                    b.Property<string>("EntityExternalReference");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<string>("Icon");

                    b.Property<bool>("IsEnabled");

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<System.DateTime>("LastUpdatedDate");

                    b.Property<int>("Order");

                    b.Property<string>("Title");

                    b.Property<int>("Type");

                    b.HasKey("Id");

                    b.ToTable("MenuItems");
                });

            // Category, From and To are capped at 255 characters and Subject at 500, while Body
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

                    b.Property<System.DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<string>("From")
                        .HasMaxLength(255);

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<System.DateTime>("LastUpdatedDate");

                    b.Property<string>("MessageReference");

                    // Nullable DateTime; NULL is a distinct state from any stored date.
                    b.Property<DateTime?>("ReadDate");

                    b.Property<string>("Subject")
                        .HasMaxLength(500);

                    b.Property<string>("To")
                        .HasMaxLength(255);

                    b.HasKey("Id");

                    b.ToTable("Messages");
                });

            // Title is capped at 500 characters and Body is unbounded. DeleteDate is a nullable
            // column stored with the row, and Location is a free string with no link to the
            // Locations table.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.Note", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Body");

                    b.Property<System.DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<DateTime?>("DeleteDate");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<System.DateTime>("LastUpdatedDate");

                    b.Property<string>("Location");

                    b.Property<string>("Title")
                        .HasMaxLength(500);

                    b.HasKey("Id");

                    b.ToTable("Notes");
                });

            // RequiredDocument has the same optional Guest link, nullable GuestId and nullable
            // UploadDate as SpecialRequirement. It adds a 50-character Name, a 500-character
            // UploadedFileUri, an IsRequired flag and an integer Type.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.RequiredDocument", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<System.DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<int?>("GuestId");

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<bool>("IsRequired");

                    b.Property<System.DateTime>("LastUpdatedDate");

                    b.Property<string>("Name")
                        .HasMaxLength(50);

                    b.Property<string>("Rationale");

                    b.Property<string>("SampleDocumentUri");

                    b.Property<int>("Type");

                    // Nullable, so a document row exists before any upload date is recorded.
                    b.Property<DateTime?>("UploadDate");

                    b.Property<string>("UploadedFileUri")
                        .HasMaxLength(500);

                    b.HasKey("Id");

                    b.HasIndex("GuestId");

                    b.ToTable("RequiredDocuments");
                });

            // SocialFeedContent is stored in the SocialFeedItems table. ContentDate is NOT NULL
            // and SocialFeedType is a NOT NULL integer.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.SocialFeedContent", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Content");

                    b.Property<System.DateTime>("ContentDate");

                    b.Property<System.DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<string>("ImageUrl");

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<System.DateTime>("LastUpdatedDate");

                    b.Property<string>("MediaUrl");

                    b.Property<int>("SocialFeedType");

                    b.Property<string>("Url");

                    b.HasKey("Id");

                    b.ToTable("SocialFeedItems");
                });

            // The model form of the table that Up creates: the same columns, nullable GuestId and
            // UploadDate, the Id key and the GuestId index. The name given to ToTable matches the
            // name passed to CreateTable, so the model and the database describe the same table.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.SpecialRequirement", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<System.DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<string>("Description");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<int?>("GuestId");

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<System.DateTime>("LastUpdatedDate");

                    // A NOT NULL integer, matching the int column declared in Up.
                    b.Property<int>("SpecialRequirementType");

                    b.Property<DateTime?>("UploadDate");

                    b.HasKey("Id");

                    b.HasIndex("GuestId");

                    b.ToTable("SpecialRequirement");
                });

            // Version here is an integer, unlike the string Version of ContactList and
            // CustomContent. AvailableFromDate, ExpiryDate and CompleteDate are all nullable.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.Survey", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime?>("AvailableFromDate");

                    b.Property<DateTime?>("CompleteDate");

                    b.Property<System.DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<string>("Description");

                    b.Property<int>("EventUserId");

                    b.Property<DateTime?>("ExpiryDate");

                    b.Property<string>("ExternalReference");

                    b.Property<string>("Instructions");

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<System.DateTime>("LastUpdatedDate");

                    b.Property<string>("Name");

                    b.Property<string>("ThankYouMessage");

                    b.Property<int>("Version");

                    b.HasKey("Id");

                    b.ToTable("Surveys");
                });

            // SurveyId is a non-nullable int, so each question must belong to a survey; the second
            // pass makes that link required with cascade delete. TaxonomyTermId is nullable and
            // has no relationship or index.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.SurveyQuestion", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<System.DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<string>("Instruction");

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<bool>("IsRequired");

                    b.Property<System.DateTime>("LastUpdatedDate");

                    // MaximumAnswers and QuestionNumber are NOT NULL integers with no range or
                    // uniqueness declared.
                    b.Property<int>("MaximumAnswers");

                    b.Property<string>("Question");

                    b.Property<int>("QuestionNumber");

                    b.Property<int>("SurveyId");

                    b.Property<int?>("TaxonomyTermId");

                    b.Property<int>("Type");

                    b.HasKey("Id");

                    b.HasIndex("SurveyId");

                    b.ToTable("SurveyQuestion");
                });

            // SurveyQuestionId is a non-nullable int, so each option depends on exactly one
            // question.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.SurveyQuestionOption", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Answer");

                    b.Property<System.DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<System.DateTime>("LastUpdatedDate");

                    b.Property<int>("SurveyQuestionId");

                    b.HasKey("Id");

                    b.HasIndex("SurveyQuestionId");

                    b.ToTable("SurveyQuestionOption");
                });

            // A ticket links to a TicketOwner through the nullable TicketOwnerId. TicketCategory
            // is a string and TicketCategoryId a nullable integer with no relationship. EventId is
            // likewise an unchecked integer.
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

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<System.DateTime>("LastUpdatedDate");

                    b.Property<string>("Row");

                    b.Property<string>("SeatNumber");

                    b.Property<string>("TicketCategory");

                    b.Property<int?>("TicketCategoryId");

                    b.Property<string>("TicketNumber");

                    b.Property<int?>("TicketOwnerId");

                    // TicketStatus is a NOT NULL integer, and IsPendingSend a NOT NULL flag.
                    b.Property<int>("TicketStatus");

                    b.HasKey("Id");

                    b.HasIndex("TicketOwnerId");

                    b.ToTable("Tickets");
                });

            // An approval points at a TicketOwner, which exposes approvals as ApprovalResponses.
            // ApprovalType and ApprovalResponse are NOT NULL integers, and Notes is free text.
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

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<System.DateTime>("LastUpdatedDate");

                    b.Property<string>("Notes");

                    b.Property<int?>("TicketOwnerId");

                    b.HasKey("Id");

                    b.HasIndex("TicketOwnerId");

                    b.ToTable("TicketApproval");
                });

            // GuestId gives TicketOwner an optional link to Guests. GuestTypeId is a NOT NULL
            // plain integer without a foreign key, and GuestTypeName is stored beside it.
            // IsTermsAccepted is a NOT NULL flag.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.TicketOwner", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Address");

                    b.Property<System.DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    // DOB is a non-nullable DateTime, so a row always stores a value; if none was
                    // set on the entity, DateTime's default value is written.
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

                    b.Property<bool>("IsPolicyAccepted");

                    b.Property<System.DateTime>("LastUpdatedDate");

                    b.Property<string>("Pronounciation");

                    b.Property<string>("Section");

                    b.Property<string>("SourcePhrase");

                    b.Property<string>("Translation");

                    b.HasKey("Id");

                    b.ToTable("Phrases");
                });

            // ArrivalTime and DepartureTime are NOT NULL, while ActualArrivalTime,
            // ActualDepartureTime and EstimatedDepartureTime are nullable, so a row can hold the
            // scheduled times alone. IsCancelled is a NOT NULL flag, and the arrangement links
            // optionally to a guest.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.TravelArrangement", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime?>("ActualArrivalTime");

                    b.Property<DateTime?>("ActualDepartureTime");

                    b.Property<string>("AirlineLogoPath");

                    b.Property<string>("ArrivalStationCode");

                    b.Property<string>("ArrivalStationDescription");

                    b.Property<System.DateTime>("ArrivalTime");

                    // Both time zone columns are strings capped at 50 characters in the model.
                    b.Property<string>("ArrivalTimezone")
                        .HasMaxLength(50);

                    b.Property<string>("BookingReference");

                    b.Property<string>("Carrier");

                    b.Property<string>("CarrierCode");

                    b.Property<string>("ConfirmationReference");

                    b.Property<System.DateTime>("CreatedDate");

                    b.Property<string>("Culture");

                    b.Property<string>("DepartureStationCode");

                    b.Property<string>("DepartureStationDescription");

                    b.Property<System.DateTime>("DepartureTime");

                    b.Property<string>("DepartureTimezone")
                        .HasMaxLength(50);

                    b.Property<DateTime?>("EstimatedDepartureTime");

                    // EstimatedTravelDuration is a nullable TimeSpan.
                    b.Property<TimeSpan?>("EstimatedTravelDuration");

                    b.Property<int>("EventUserId");

                    b.Property<string>("ExternalReference");

                    b.Property<string>("FlightAwareExternalReference");

                    b.Property<int?>("GuestId");

                    b.Property<bool>("IsCancelled");

                    b.Property<bool>("IsPolicyAccepted");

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

            // Second pass: each block reopens an entity declared above by the same name and adds
            // only its relationships. HasOne with just a type name gives the dependent no
            // reference navigation, while WithMany("AccommodationArrangements") names the
            // collection on Guest. The nullable GuestId makes the link optional, and with no
            // OnDelete given, EF Core's default for optional relationships applies.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.AccommodationArrangement", b =>
                {
                    b.HasOne("SOLVORO.Mobile.Data.Entity.Guest")
                        .WithMany("AccommodationArrangements")
                        .HasForeignKey("GuestId");
                });

            // Fills Guest.Activities. As with the other Guest links, the activity has no
            // navigation back to its guest.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.Activity", b =>
                {
                    b.HasOne("SOLVORO.Mobile.Data.Entity.Guest")
                        .WithMany("Activities")
                        .HasForeignKey("GuestId");
                });

            // The guest list gets an Activty navigation, but WithMany() is empty, so Activity has
            // no collection of guest lists and the link can only be followed from the list side.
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

            // Fills ContactList.Contacts through the nullable ContactListId indexed in the first
            // pass.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.Contact", b =>
                {
                    b.HasOne("SOLVORO.Mobile.Data.Entity.ContactList")
                        .WithMany("Contacts")
                        .HasForeignKey("ContactListId");
                });

            // Fills CustomContent.Sections; a section with a NULL CustomContentId belongs to no
            // content.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.CustomContentSection", b =>
                {
                    b.HasOne("SOLVORO.Mobile.Data.Entity.CustomContent")
                        .WithMany("Sections")
                        .HasForeignKey("CustomContentId");
                });

            // Fills FootballTournament.Groups.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballGroup", b =>
                {
                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballTournament")
                        .WithMany("Groups")
                        .HasForeignKey("FootballTournamentId");
                });

            // FootballTournament collects its matches as Matches. The other five links below have
            // named navigations on the match and no collection on the other side.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballMatch", b =>
                {
                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballTournament")
                        .WithMany("Matches")
                        .HasForeignKey("FootballTournamentId");

                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballGroup", "Group")
                        .WithMany()
                        .HasForeignKey("GroupId");

                    // FootballMatch has two relationships to FootballTeam, told apart by the
                    // HomeTeam and VisitorTeam navigations and their own key columns. A match with
                    // HomeTeamId 3 and VisitorTeamId 7 loads team 3 into HomeTeam and team 7 into
                    // VisitorTeam.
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

            // Fills FootballMatch.Events.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballMatchEvent", b =>
                {
                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballMatch")
                        .WithMany("Events")
                        .HasForeignKey("FootballMatchId");
                });

            // Fills FootballMatch.Lineups, then gives each lineup a Team navigation with no
            // collection on FootballTeam.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballMatchLineup", b =>
                {
                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballMatch")
                        .WithMany("Lineups")
                        .HasForeignKey("FootballMatchId");

                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballTeam", "Team")
                        .WithMany()
                        .HasForeignKey("TeamId");
                });

            // Fills FootballTournament.Stages, which are stored in the FootballStandings table.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballStage", b =>
                {
                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballTournament")
                        .WithMany("Stages")
                        .HasForeignKey("FootballTournamentId");
                });

            // Fills FootballTournament.Teams.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.FootballTeam", b =>
                {
                    b.HasOne("SOLVORO.Mobile.Data.Entity.FootballTournament")
                        .WithMany("Teams")
                        .HasForeignKey("FootballTournamentId");
                });

            // Three MatchRecord relationships (Away, Home and Overall), each with its own key, so
            // one standing can point at three different records; nothing here stops two of them
            // pointing at the same record. The group link fills FootballGroup.Standings.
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

            // Fills Guest.RequiredDocuments through the nullable GuestId.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.RequiredDocument", b =>
                {
                    b.HasOne("SOLVORO.Mobile.Data.Entity.Guest")
                        .WithMany("RequiredDocuments")
                        .HasForeignKey("GuestId");
                });

            // The model side of the foreign key created in Up: a nullable GuestId, a
            // SpecialRequirements collection on Guest and no reference navigation on the
            // requirement. Because no OnDelete is set, EF Core's default for this optional link
            // shows up in the database as the Restrict action in Up.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.SpecialRequirement", b =>
                {
                    b.HasOne("SOLVORO.Mobile.Data.Entity.Guest")
                        .WithMany("SpecialRequirements")
                        .HasForeignKey("GuestId");
                });

            // A required relationship, since SurveyId is an int, with Cascade: deleting a survey
            // deletes its questions. With the option cascade below, deleting one survey that has 2
            // questions of 3 options each removes 1 + 2 + 6 = 9 rows.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.SurveyQuestion", b =>
                {
                    b.HasOne("SOLVORO.Mobile.Data.Entity.Survey")
                        .WithMany("Questions")
                        .HasForeignKey("SurveyId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Options also get a SurveyQuestion navigation, so an option can reach its question
            // directly. The cascade removes an option whenever its question is deleted.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.SurveyQuestionOption", b =>
                {
                    b.HasOne("SOLVORO.Mobile.Data.Entity.SurveyQuestion", "SurveyQuestion")
                        .WithMany("Options")
                        .HasForeignKey("SurveyQuestionId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Gives Ticket a TicketOwner navigation; TicketOwner has no collection of tickets.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.Ticket", b =>
                {
                    b.HasOne("SOLVORO.Mobile.Data.Entity.TicketOwner", "TicketOwner")
                        .WithMany()
                        .HasForeignKey("TicketOwnerId");
                });

            // Fills TicketOwner.ApprovalResponses and also gives each approval a TicketOwner
            // navigation.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.TicketApproval", b =>
                {
                    b.HasOne("SOLVORO.Mobile.Data.Entity.TicketOwner", "TicketOwner")
                        .WithMany("ApprovalResponses")
                        .HasForeignKey("TicketOwnerId");
                });

            // Gives TicketOwner a Guest navigation. Guest has no collection of ticket owners, so
            // the link is followed only from the TicketOwner side.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.TicketOwner", b =>
                {
                    b.HasOne("SOLVORO.Mobile.Data.Entity.Guest", "Guest")
                        .WithMany()
                        .HasForeignKey("GuestId");
                });

            // The last of Guest's five collections. Like the others it is optional, and the
            // arrangement has no navigation back to its guest.
            modelBuilder.Entity("SOLVORO.Mobile.Data.Entity.TravelArrangement", b =>
                {
                    b.HasOne("SOLVORO.Mobile.Data.Entity.Guest")
                        .WithMany("TravelArrangements")
                        .HasForeignKey("GuestId");
                });
        }
    }
}
