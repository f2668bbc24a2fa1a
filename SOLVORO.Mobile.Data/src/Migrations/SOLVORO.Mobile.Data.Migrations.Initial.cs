/*
 * Defines the SQLite schema as an Entity Framework Core migration: the migrations runner calls Up
 * to build every table in an empty database and Down to remove them again. Up first makes the 16
 * tables that hold no foreign keys. It then makes 17 tables whose nullable integer columns point
 * at earlier tables, and last adds one non-unique index per foreign-key column. Down drops the
 * same 33 tables, leaves before the tables they point at. Every table has an autoincrementing
 * integer Id key plus CreatedDate, LastUpdatedDate, Culture, EventUserId and ExternalReference
 * columns. Up and Down must change together so that reverting removes exactly what applying added.
 */
using SOLVORO.Mobile.Data;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Migrations;

namespace SOLVORO.Mobile.Data.Migrations
{
    public partial class Initial : Migration
    {
        /// <summary>
        /// Creates the tables of the model in Initial.Designer.cs, each with its keys and indexes.
        /// Tables come before the tables that reference them.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // ContactList is one of the 16 tables with no foreign key, so it can be created first.
            // The Sqlite:Autoincrement annotation makes the key INTEGER PRIMARY KEY AUTOINCREMENT,
            // so SQLite never hands out an Id it has already used in this table. For example, with
            // rows 1, 2 and 3, deleting row 3 and inserting again yields Id 4. EventId and
            // PermisssionId are required ints with no constraint behind them, so any value is
            // accepted. Once a database has applied this migration, EF records it as applied and
            // will not run an edited Up there again.
            migrationBuilder.CreateTable(
                name: "ContactList",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    CreatedDate = table.Column<System.DateTime>(nullable: false),
                    Culture = table.Column<string>(nullable: true),
                    EventId = table.Column<int>(nullable: false),
                    EventUserId = table.Column<int>(nullable: false),
                    ExternalReference = table.Column<string>(nullable: true),
                    LastUpdatedDate = table.Column<System.DateTime>(nullable: false),
                    Name = table.Column<string>(maxLength: 255, nullable: true),
                    PermisssionId = table.Column<int>(nullable: false),
                    PublishDate = table.Column<System.DateTime>(nullable: true),
                    Version = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    // Key names follow PK_<table>. Contact.ContactListId points at this Id, which
                    // is why ContactList has to exist before the Contact table is created further
                    // down.
                    table.PrimaryKey("PK_ContactList", x => x.Id);
                });

            // BaseCurrency and Symbol are free text with no unique index, so two rows for the same
            // pair can coexist. Rate is a required decimal; on SQLite the EF Core provider stores
            // decimals as TEXT, which keeps the exact digits rather than a binary floating-point
            // approximation. No other table refers to CurrencyRates, so its position in Down does
            // not matter.
            migrationBuilder.CreateTable(
                name: "CurrencyRates",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    BaseCurrency = table.Column<string>(nullable: true),
                    CreatedDate = table.Column<System.DateTime>(nullable: false),
                    Culture = table.Column<string>(nullable: true),
                    EventUserId = table.Column<int>(nullable: false),
                    ExternalReference = table.Column<string>(nullable: true),
                    LastUpdatedDate = table.Column<System.DateTime>(nullable: false),
                    Rate = table.Column<decimal>(nullable: false),
                    Symbol = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_CurrencyRates", x => x.Id);
                });

            // CustomContents has the very same column set as ContactList, including the
            // 255-character Name. SQLite stores such strings as TEXT and does not itself reject or
            // cut a longer value, so the maxLength is recorded in the model rather than checked by
            // the database. This table is the principal for CustomContentSection, which is created
            // later.
            migrationBuilder.CreateTable(
                name: "CustomContents",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    CreatedDate = table.Column<System.DateTime>(nullable: false),
                    Culture = table.Column<string>(nullable: true),
                    EventId = table.Column<int>(nullable: false),
                    EventUserId = table.Column<int>(nullable: false),
                    ExternalReference = table.Column<string>(nullable: true),
                    LastUpdatedDate = table.Column<System.DateTime>(nullable: false),
                    Name = table.Column<string>(maxLength: 255, nullable: true),
                    PermisssionId = table.Column<int>(nullable: false),
                    PublishDate = table.Column<System.DateTime>(nullable: true),
                    Version = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_CustomContents", x => x.Id);
                });

            // EventUsers carries its own EventUserId column next to the Id key. The EventUserId
            // column found in every table is a plain required int: no foreign key ties it to this
            // table, so the database accepts values that have no matching row here. UniqueCode has
            // no unique index, so the database alone does not keep its values distinct.
            migrationBuilder.CreateTable(
                name: "EventUsers",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    CreatedDate = table.Column<System.DateTime>(nullable: false),
                    Culture = table.Column<string>(nullable: true),
                    EventExternalReference = table.Column<string>(nullable: true),
                    EventName = table.Column<string>(nullable: true),
                    EventUserId = table.Column<int>(nullable: false),
                    ExternalReference = table.Column<string>(nullable: true),
                    LastUpdatedDate = table.Column<System.DateTime>(nullable: false),
                    SubscriptionExternalReference = table.Column<string>(nullable: true),
                    UniqueCode = table.Column<string>(nullable: true),
                    UserExternalReference = table.Column<string>(nullable: true),
                    Username = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_EventUsers", x => x.Id);
                });

            // FAQs keeps Order as a required int with no index and no uniqueness, so two rows may
            // share the same Order, and gaps such as 1, 2, 5 are stored as given. Question and
            // Answer are nullable TEXT. An otherwise empty row still needs CreatedDate,
            // LastUpdatedDate, EventUserId and Order, because those columns are NOT NULL.
            migrationBuilder.CreateTable(
                name: "FAQs",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    Answer = table.Column<string>(nullable: true),
                    CreatedDate = table.Column<System.DateTime>(nullable: false),
                    Culture = table.Column<string>(nullable: true),
                    EventUserId = table.Column<int>(nullable: false),
                    ExternalReference = table.Column<string>(nullable: true),
                    LastUpdatedDate = table.Column<System.DateTime>(nullable: false),
                    Order = table.Column<int>(nullable: false),
                    Question = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_FAQs", x => x.Id);
                });

            // FootballStadium, like the other football tables, stores both ExternalId, a required
            // int, and ExternalReference, a nullable string; neither is unique.
            // FootballMatches.StadiumId points at this table's generated Id, not at ExternalId, so
            // a match can link to a stadium only after the stadium row exists locally.
            migrationBuilder.CreateTable(
                name: "FootballStadium",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    Capacity = table.Column<int>(nullable: false),
                    City = table.Column<string>(nullable: true),
                    CreatedDate = table.Column<System.DateTime>(nullable: false),
                    Culture = table.Column<string>(nullable: true),
                    EventUserId = table.Column<int>(nullable: false),
                    ExternalId = table.Column<int>(nullable: false),
                    ExternalReference = table.Column<string>(nullable: true),
                    LastUpdatedDate = table.Column<System.DateTime>(nullable: false),
                    LocalPhotoPath = table.Column<string>(nullable: true),
                    Name = table.Column<string>(nullable: true),
                    RemotePhotoUri = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_FootballStadium", x => x.Id);
                });

            // FootballTournaments is referenced by four later tables: FootballGroups,
            // FootballStandings, FootballTeams and FootballMatches. It therefore has to be created
            // before any of them.
            migrationBuilder.CreateTable(
                name: "FootballTournaments",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    CreatedDate = table.Column<System.DateTime>(nullable: false),
                    Culture = table.Column<string>(nullable: true),
                    EventUserId = table.Column<int>(nullable: false),
                    ExternalId = table.Column<int>(nullable: false),
                    ExternalReference = table.Column<string>(nullable: true),
                    LastUpdatedDate = table.Column<System.DateTime>(nullable: false),
                    Name = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_FootballTournaments", x => x.Id);
                });

            // Guests is the widest standalone table. Apart from the key, the two dates and
            // EventUserId, every column is nullable TEXT, so a guest row can be saved with only
            // those set. Four later tables point at it through a nullable GuestId:
            // AccommodationArrangement, Activities, TicketOwner and TravelArrangement. Column
            // names such as FilghtNumber are the names the model maps to, so they must stay as
            // written unless the model changes with them.
            migrationBuilder.CreateTable(
                name: "Guests",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    CreatedDate = table.Column<System.DateTime>(nullable: false),
                    Culture = table.Column<string>(nullable: true),
                    Description = table.Column<string>(nullable: true),
                    Email = table.Column<string>(nullable: true),
                    EventUserId = table.Column<int>(nullable: false),
                    ExternalReference = table.Column<string>(nullable: true),
                    ExternalSystemReference = table.Column<string>(nullable: true),
                    FanId = table.Column<string>(nullable: true),
                    FilghtNumber = table.Column<string>(nullable: true),
                    FirstName = table.Column<string>(nullable: true),
                    HomeCurrency = table.Column<string>(nullable: true),
                    HomeTimezone = table.Column<string>(nullable: true),
                    LastName = table.Column<string>(nullable: true),
                    LastUpdatedDate = table.Column<System.DateTime>(nullable: false),
                    MeasurementPreference = table.Column<string>(nullable: true),
                    Name = table.Column<string>(nullable: true),
                    Nationality = table.Column<string>(nullable: true),
                    PassportNumber = table.Column<string>(nullable: true),
                    PhoneNumber = table.Column<string>(nullable: true),
                    PreferredLanguage = table.Column<string>(nullable: true),
                    Source = table.Column<string>(nullable: true),
                    SubscriptionExternalReference = table.Column<string>(nullable: true),
                    Title = table.Column<string>(nullable: true),
                    UserExternalReference = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Guests", x => x.Id);
                });

            // GuestTypes is not the target of any foreign key. TicketOwner later stores
            // GuestTypeId as a required int alongside GuestTypeName as text, but no constraint
            // links them to this table, so a TicketOwner row is accepted whatever GuestTypeId it
            // carries.
            migrationBuilder.CreateTable(
                name: "GuestTypes",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    CreatedDate = table.Column<System.DateTime>(nullable: false),
                    Culture = table.Column<string>(nullable: true),
                    EventId = table.Column<int>(nullable: false),
                    EventUserId = table.Column<int>(nullable: false),
                    ExternalReference = table.Column<string>(nullable: true),
                    LastUpdatedDate = table.Column<System.DateTime>(nullable: false),
                    Name = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_GuestTypes", x => x.Id);
                });

            // Locations stores Latitude and Longitude as required decimals and Altitude as a
            // required double, so these columns can never hold NULL; a row without coordinates
            // must still store some number, such as 0. GeofenceNotificationCount is a required int
            // while LastGeofenceNotification is nullable, so a row can have a count of 0 and no
            // date. LocationType is kept as an int. Activities refers to locations only through
            // the LocationExternalReference string, not through a foreign key.
            migrationBuilder.CreateTable(
                name: "Locations",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    Address1 = table.Column<string>(nullable: true),
                    Address2 = table.Column<string>(nullable: true),
                    Altitude = table.Column<double>(nullable: false),
                    City = table.Column<string>(nullable: true),
                    Country = table.Column<string>(nullable: true),
                    CreatedDate = table.Column<System.DateTime>(nullable: false),
                    Culture = table.Column<string>(nullable: true),
                    EventUserId = table.Column<int>(nullable: false),
                    ExternalReference = table.Column<string>(nullable: true),
                    Facebook = table.Column<string>(nullable: true),
                    GeofenceNotificationCount = table.Column<int>(nullable: false),
                    HeroImageUrl = table.Column<string>(nullable: true),
                    IsGeoLocation = table.Column<bool>(nullable: false),
                    LastGeofenceNotification = table.Column<System.DateTime>(nullable: true),
                    LastUpdatedDate = table.Column<System.DateTime>(nullable: false),
                    Latitude = table.Column<decimal>(nullable: false),
                    LocalHeroImagePath = table.Column<string>(nullable: true),
                    LocationType = table.Column<int>(nullable: false),
                    Longitude = table.Column<decimal>(nullable: false),
                    Name = table.Column<string>(nullable: true),
                    Postcode = table.Column<string>(nullable: true),
                    Telephone = table.Column<string>(nullable: true),
                    Twitter = table.Column<string>(nullable: true),
                    Website = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Locations", x => x.Id);
                });

            // MatchRecord keeps Won, Draw, Lost, GamesPlayed, GoalsScored, GoalsAgainst and
            // Difference as separate required ints, and the database does not check them against
            // each other. A writer that computes Difference as GoalsScored minus GoalsAgainst
            // stores 6 for 10 scored and 4 conceded, but any other value would be accepted as
            // well. FootballTeamStanding points at this table three times, through AwayId, HomeId
            // and OverallId.
            migrationBuilder.CreateTable(
                name: "MatchRecord",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    CreatedDate = table.Column<System.DateTime>(nullable: false),
                    Culture = table.Column<string>(nullable: true),
                    Difference = table.Column<int>(nullable: false),
                    Draw = table.Column<int>(nullable: false),
                    EventUserId = table.Column<int>(nullable: false),
                    ExternalReference = table.Column<string>(nullable: true),
                    GamesPlayed = table.Column<int>(nullable: false),
                    GoalsAgainst = table.Column<int>(nullable: false),
                    GoalsScored = table.Column<int>(nullable: false),
                    LastUpdatedDate = table.Column<System.DateTime>(nullable: false),
                    Lost = table.Column<int>(nullable: false),
                    Won = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_MatchRecord", x => x.Id);
                });

            // MenuItems stores Type as an int and IsEnabled as a required bool, which SQLite keeps
            // as the integer 0 or 1. EntityExternalReference is a plain string, so no constraint
            // checks that what it names exists. Order, as in FAQs, is neither unique nor indexed.
            migrationBuilder.CreateTable(
                name: "MenuItems",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    CreatedDate = table.Column<System.DateTime>(nullable: false),
                    Culture = table.Column<string>(nullable: true),
                    Description = table.Column<string>(nullable: true),
                    EntityExternalReference = table.Column<string>(nullable: true),
                    EventUserId = table.Column<int>(nullable: false),
                    ExternalReference = table.Column<string>(nullable: true),
                    Icon = table.Column<string>(nullable: true),
                    IsEnabled = table.Column<bool>(nullable: false),
                    LastUpdatedDate = table.Column<System.DateTime>(nullable: false),
                    Order = table.Column<int>(nullable: false),
                    Title = table.Column<string>(nullable: true),
                    Type = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_MenuItems", x => x.Id);
                });

            // Messages has the most length limits of any table: Category, From and To at 255, and
            // Subject at 500. From and To are SQL keywords, but EF Core quotes identifiers in the
            // SQL it generates, so they work as column names. ReadDate and ArchiveDate are
            // nullable, so a message row can be stored before either date is known, while
            // CreatedDate and LastUpdatedDate must always be given.
            migrationBuilder.CreateTable(
                name: "Messages",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    ArchiveDate = table.Column<System.DateTime>(nullable: true),
                    Body = table.Column<string>(nullable: true),
                    Category = table.Column<string>(maxLength: 255, nullable: true),
                    CreatedDate = table.Column<System.DateTime>(nullable: false),
                    Culture = table.Column<string>(nullable: true),
                    EventUserId = table.Column<int>(nullable: false),
                    ExternalReference = table.Column<string>(nullable: true),
                    From = table.Column<string>(maxLength: 255, nullable: true),
                    LastUpdatedDate = table.Column<System.DateTime>(nullable: false),
                    MessageReference = table.Column<string>(nullable: true),
                    ReadDate = table.Column<System.DateTime>(nullable: true),
                    Subject = table.Column<string>(maxLength: 500, nullable: true),
                    To = table.Column<string>(maxLength: 255, nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Messages", x => x.Id);
                });

            // Phrases holds SourcePhrase, Translation, Pronounciation, Section and Audio as
            // nullable TEXT with no limits. It has no foreign key in either direction, so its
            // place in the creation and drop order does not matter.
            migrationBuilder.CreateTable(
                name: "Phrases",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    Audio = table.Column<string>(nullable: true),
                    CreatedDate = table.Column<System.DateTime>(nullable: false),
                    Culture = table.Column<string>(nullable: true),
                    EventUserId = table.Column<int>(nullable: false),
                    ExternalReference = table.Column<string>(nullable: true),
                    LastUpdatedDate = table.Column<System.DateTime>(nullable: false),
                    Pronounciation = table.Column<string>(nullable: true),
                    Section = table.Column<string>(nullable: true),
                    SourcePhrase = table.Column<string>(nullable: true),
                    Translation = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Phrases", x => x.Id);
                });

            // Policies caps Name at 50 characters, the smallest limit in the schema, and keeps
            // PolicyType as a required int. EventId is a plain int here, as in ContactList,
            // CustomContents, GuestTypes, TicketOwner, TicketApproval and Tickets; no table in
            // this migration is its target.
            migrationBuilder.CreateTable(
                name: "Policies",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    CreatedDate = table.Column<System.DateTime>(nullable: false),
                    Culture = table.Column<string>(nullable: true),
                    EventId = table.Column<int>(nullable: false),
                    EventUserId = table.Column<int>(nullable: false),
                    ExternalReference = table.Column<string>(nullable: true),
                    LastUpdatedDate = table.Column<System.DateTime>(nullable: false),
                    Name = table.Column<string>(maxLength: 50, nullable: true),
                    PolicyType = table.Column<int>(nullable: false),
                    Text = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Policies", x => x.Id);
                });

            // SocialFeedItems closes the group of tables without foreign keys. ContentDate is
            // required, unlike the optional PublishDate of ContactList and CustomContents, and
            // SocialFeedType is stored as an int. Every table after this one references a table
            // created above, which is why the order below cannot be rearranged freely.
            migrationBuilder.CreateTable(
                name: "SocialFeedItems",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    Content = table.Column<string>(nullable: true),
                    ContentDate = table.Column<System.DateTime>(nullable: false),
                    CreatedDate = table.Column<System.DateTime>(nullable: false),
                    Culture = table.Column<string>(nullable: true),
                    EventUserId = table.Column<int>(nullable: false),
                    ExternalReference = table.Column<string>(nullable: true),
                    ImageUrl = table.Column<string>(nullable: true),
                    LastUpdatedDate = table.Column<System.DateTime>(nullable: false),
                    MediaUrl = table.Column<string>(nullable: true),
                    SocialFeedType = table.Column<int>(nullable: false),
                    Url = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_SocialFeedItems", x => x.Id);
                });

            // Contact starts the dependent tables. ContactListId is a nullable int, so the
            // relation is optional. A contact with ContactListId NULL needs no list, while one
            // with ContactListId 7 is accepted only if ContactList holds a row with Id 7, as long
            // as SQLite enforces foreign keys.
            migrationBuilder.CreateTable(
                name: "Contact",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    Company = table.Column<string>(nullable: true),
                    ContactListId = table.Column<int>(nullable: true),
                    CreatedDate = table.Column<System.DateTime>(nullable: false),
                    Culture = table.Column<string>(nullable: true),
                    EmailAddress = table.Column<string>(nullable: true),
                    EventUserId = table.Column<int>(nullable: false),
                    ExternalReference = table.Column<string>(nullable: true),
                    JobRole = table.Column<string>(nullable: true),
                    LastUpdatedDate = table.Column<System.DateTime>(nullable: false),
                    Name = table.Column<string>(nullable: true),
                    Number = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Contact", x => x.Id);
                    // No onDelete action is passed, so the constraint declares no cascade. While
                    // foreign keys are enforced, deleting a ContactList row that Contact rows
                    // still point at fails; those contacts must first be removed or have
                    // ContactListId set to NULL. The same holds for every foreign key in this
                    // migration.
                    table.ForeignKey(
                        name: "FK_Contact_ContactList_ContactListId",
                        column: x => x.ContactListId,
                        principalTable: "ContactList",
                        principalColumn: "Id");
                });

            // CustomContentSection hangs under CustomContents through the nullable
            // CustomContentId. ImageUrl, UploadedFileUrl, LocalImagePath and LocalContentPath are
            // all nullable text. ContentType and Order are required ints, and Order is not kept
            // unique within one parent.
            migrationBuilder.CreateTable(
                name: "CustomContentSection",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    ContentType = table.Column<int>(nullable: false),
                    CreatedDate = table.Column<System.DateTime>(nullable: false),
                    Culture = table.Column<string>(nullable: true),
                    CustomContentId = table.Column<int>(nullable: true),
                    Description = table.Column<string>(nullable: true),
                    EventUserId = table.Column<int>(nullable: false),
                    ExternalReference = table.Column<string>(nullable: true),
                    ImageUrl = table.Column<string>(nullable: true),
                    LastUpdatedDate = table.Column<System.DateTime>(nullable: false),
                    LocalContentPath = table.Column<string>(nullable: true),
                    LocalImagePath = table.Column<string>(nullable: true),
                    Name = table.Column<string>(nullable: true),
                    Order = table.Column<int>(nullable: false),
                    UploadedFileUrl = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_CustomContentSection", x => x.Id);
                    table.ForeignKey(
                        name: "FK_CustomContentSection_CustomContents_CustomContentId",
                        column: x => x.CustomContentId,
                        principalTable: "CustomContents",
                        principalColumn: "Id");
                });

            // FootballGroups is the first of three tables that point at FootballTournaments
            // through a nullable FootballTournamentId; FootballStandings and FootballTeams follow
            // the same pattern. All three must exist before FootballMatches, which references each
            // of them.
            migrationBuilder.CreateTable(
                name: "FootballGroups",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    CreatedDate = table.Column<System.DateTime>(nullable: false),
                    Culture = table.Column<string>(nullable: true),
                    EventUserId = table.Column<int>(nullable: false),
                    ExternalId = table.Column<int>(nullable: false),
                    ExternalReference = table.Column<string>(nullable: true),
                    FootballTournamentId = table.Column<int>(nullable: true),
                    LastUpdatedDate = table.Column<System.DateTime>(nullable: false),
                    Name = table.Column<string>(nullable: true),
                    Order = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_FootballGroups", x => x.Id);
                    table.ForeignKey(
                        name: "FK_FootballGroups_FootballTournaments_FootballTournamentId",
                        column: x => x.FootballTournamentId,
                        principalTable: "FootballTournaments",
                        principalColumn: "Id");
                });

            // FootballStandings adds RoundName to the shared football columns. FootballMatches
            // later points at this table through a column called StageId, not a column named after
            // FootballStandings, so the link has to be looked for under that name.
            migrationBuilder.CreateTable(
                name: "FootballStandings",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    CreatedDate = table.Column<System.DateTime>(nullable: false),
                    Culture = table.Column<string>(nullable: true),
                    EventUserId = table.Column<int>(nullable: false),
                    ExternalId = table.Column<int>(nullable: false),
                    ExternalReference = table.Column<string>(nullable: true),
                    FootballTournamentId = table.Column<int>(nullable: true),
                    LastUpdatedDate = table.Column<System.DateTime>(nullable: false),
                    Name = table.Column<string>(nullable: true),
                    RoundName = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_FootballStandings", x => x.Id);
                    table.ForeignKey(
                        name: "FK_FootballStandings_FootballTournaments_FootballTournamentId",
                        column: x => x.FootballTournamentId,
                        principalTable: "FootballTournaments",
                        principalColumn: "Id");
                });

            // FootballTeams is the most referenced football table. FootballMatches points at it
            // twice, through HomeTeamId and VisitorTeamId, and FootballMatchLineup and
            // FootballTeamStanding each point at it once through TeamId. LocalLogoPath and
            // RemoteLogoUri are both nullable, so a team row can exist without either.
            migrationBuilder.CreateTable(
                name: "FootballTeams",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    CreatedDate = table.Column<System.DateTime>(nullable: false),
                    Culture = table.Column<string>(nullable: true),
                    EventUserId = table.Column<int>(nullable: false),
                    ExternalId = table.Column<int>(nullable: false),
                    ExternalReference = table.Column<string>(nullable: true),
                    FootballTournamentId = table.Column<int>(nullable: true),
                    LastUpdatedDate = table.Column<System.DateTime>(nullable: false),
                    LocalLogoPath = table.Column<string>(nullable: true),
                    Name = table.Column<string>(nullable: true),
                    RemoteLogoUri = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_FootballTeams", x => x.Id);
                    table.ForeignKey(
                        name: "FK_FootballTeams_FootballTournaments_FootballTournamentId",
                        column: x => x.FootballTournamentId,
                        principalTable: "FootballTournaments",
                        principalColumn: "Id");
                });

            // AccommodationArrangement points at Guests through the nullable GuestId. ArrivalTime
            // and DepartureTime are both required, but the database does not check their order, so
            // a departure before arrival is stored as given. TotalCost is TEXT rather than a
            // number, so sorting it in SQL compares strings: '90' sorts after '100'.
            migrationBuilder.CreateTable(
                name: "AccommodationArrangement",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    AccommodationType = table.Column<int>(nullable: false),
                    ArrivalTime = table.Column<System.DateTime>(nullable: false),
                    BookingReference = table.Column<string>(nullable: true),
                    CreatedDate = table.Column<System.DateTime>(nullable: false),
                    Culture = table.Column<string>(nullable: true),
                    DepartureTime = table.Column<System.DateTime>(nullable: false),
                    EventUserId = table.Column<int>(nullable: false),
                    ExternalReference = table.Column<string>(nullable: true),
                    Group = table.Column<string>(nullable: true),
                    GuestId = table.Column<int>(nullable: true),
                    LastUpdatedDate = table.Column<System.DateTime>(nullable: false),
                    LoyaltyScheme = table.Column<string>(nullable: true),
                    LoyaltySchemeIdentifier = table.Column<string>(nullable: true),
                    Name = table.Column<string>(nullable: true),
                    TotalCost = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_AccommodationArrangement", x => x.Id);
                    // Constraint names follow FK_<dependent>_<principal>_<column>. Every foreign
                    // key here uses that pattern, so two links from one dependent to the same
                    // table still get distinct names through their columns.
                    table.ForeignKey(
                        name: "FK_AccommodationArrangement_Guests_GuestId",
                        column: x => x.GuestId,
                        principalTable: "Guests",
                        principalColumn: "Id");
                });

            // Activities points at Guests through the nullable GuestId and is itself the principal
            // for ActivityGuestLists. Capacity is a required int next to the IsRestrictedCapacity
            // flag, so an activity without a restriction still stores some Capacity number.
            // Location and LocationExternalReference are plain text and reference no table by
            // constraint.
            migrationBuilder.CreateTable(
                name: "Activities",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    ActivityTimeType = table.Column<int>(nullable: false),
                    ActivityType = table.Column<int>(nullable: false),
                    Capacity = table.Column<int>(nullable: false),
                    CreatedDate = table.Column<System.DateTime>(nullable: false),
                    Culture = table.Column<string>(nullable: true),
                    Description = table.Column<string>(nullable: true),
                    EndDate = table.Column<System.DateTime>(nullable: false),
                    EventUserId = table.Column<int>(nullable: false),
                    ExternalReference = table.Column<string>(nullable: true),
                    ExternalSystemReference = table.Column<string>(nullable: true),
                    GuestId = table.Column<int>(nullable: true),
                    HostName = table.Column<string>(nullable: true),
                    IsHost = table.Column<bool>(nullable: false),
                    IsPublic = table.Column<bool>(nullable: false),
                    IsRestrictedCapacity = table.Column<bool>(nullable: false),
                    LastUpdatedDate = table.Column<System.DateTime>(nullable: false),
                    Location = table.Column<string>(nullable: true),
                    LocationExternalReference = table.Column<string>(nullable: true),
                    Name = table.Column<string>(nullable: true),
                    StartDate = table.Column<System.DateTime>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Activities", x => x.Id);
                    table.ForeignKey(
                        name: "FK_Activities_Guests_GuestId",
                        column: x => x.GuestId,
                        principalTable: "Guests",
                        principalColumn: "Id");
                });

            // TicketOwner points at Guests through the nullable GuestId and is the principal for
            // both TicketApproval and Tickets. DOB is a required DateTime, so every owner row
            // carries some date there. EventId and GuestTypeId are required ints that no
            // constraint checks. IsTermsAccepted is stored as 0 or 1.
            migrationBuilder.CreateTable(
                name: "TicketOwner",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    GuestId = table.Column<int>(nullable: true),
                    Address = table.Column<string>(nullable: true),
                    CreatedDate = table.Column<System.DateTime>(nullable: false),
                    Culture = table.Column<string>(nullable: true),
                    DOB = table.Column<System.DateTime>(nullable: false),
                    EventId = table.Column<int>(nullable: false),
                    EventUserId = table.Column<int>(nullable: false),
                    ExternalReference = table.Column<string>(nullable: true),
                    FanId = table.Column<string>(nullable: true),
                    GuestTypeId = table.Column<int>(nullable: false),
                    GuestTypeName = table.Column<string>(nullable: true),
                    IsTermsAccepted = table.Column<bool>(nullable: false),
                    LastUpdatedDate = table.Column<System.DateTime>(nullable: false),
                    Name = table.Column<string>(nullable: true),
                    Signature = table.Column<string>(nullable: true),
                    TermsAndConditions = table.Column<string>(nullable: true),
                    TransferReason = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_TicketOwner", x => x.Id);
                    table.ForeignKey(
                        name: "FK_TicketOwner_Guests_GuestId",
                        column: x => x.GuestId,
                        principalTable: "Guests",
                        principalColumn: "Id");
                });

            // In TravelArrangement, ArrivalTime and DepartureTime are required. ActualArrivalTime,
            // ActualDepartureTime, EstimatedDepartureTime and EstimatedTravelDuration are nullable
            // and may stay NULL. EstimatedTravelDuration is a TimeSpan, which the SQLite provider
            // stores as TEXT. TravelType is an int, and IsCancelled is a 0 or 1 flag.
            migrationBuilder.CreateTable(
                name: "TravelArrangement",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    ActualArrivalTime = table.Column<System.DateTime>(nullable: true),
                    ActualDepartureTime = table.Column<System.DateTime>(nullable: true),
                    AirlineLogoPath = table.Column<string>(nullable: true),
                    ArrivalStationCode = table.Column<string>(nullable: true),
                    ArrivalStationDescription = table.Column<string>(nullable: true),
                    ArrivalTime = table.Column<System.DateTime>(nullable: false),
                    BookingReference = table.Column<string>(nullable: true),
                    Carrier = table.Column<string>(nullable: true),
                    CarrierCode = table.Column<string>(nullable: true),
                    ConfirmationReference = table.Column<string>(nullable: true),
                    CreatedDate = table.Column<System.DateTime>(nullable: false),
                    Culture = table.Column<string>(nullable: true),
                    DepartureStationCode = table.Column<string>(nullable: true),
                    DepartureStationDescription = table.Column<string>(nullable: true),
                    DepartureTime = table.Column<System.DateTime>(nullable: false),
                    EstimatedDepartureTime = table.Column<System.DateTime>(nullable: true),
                    EstimatedTravelDuration = table.Column<System.TimeSpan>(nullable: true),
                    EventUserId = table.Column<int>(nullable: false),
                    ExternalReference = table.Column<string>(nullable: true),
                    FlightAwareExternalReference = table.Column<string>(nullable: true),
                    GuestId = table.Column<int>(nullable: true),
                    IsCancelled = table.Column<bool>(nullable: false),
                    LastUpdatedDate = table.Column<System.DateTime>(nullable: false),
                    LoyaltyScheme = table.Column<string>(nullable: true),
                    LoyaltySchemeIdentifier = table.Column<string>(nullable: true),
                    Route = table.Column<string>(nullable: true),
                    SeatNumber = table.Column<string>(nullable: true),
                    TotalCost = table.Column<string>(nullable: true),
                    TravelType = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_TravelArrangement", x => x.Id);
                    table.ForeignKey(
                        name: "FK_TravelArrangement_Guests_GuestId",
                        column: x => x.GuestId,
                        principalTable: "Guests",
                        principalColumn: "Id");
                });

            // FootballMatches has six nullable foreign keys, the most of any table, so it can only
            // be created after FootballGroups, FootballStadium, FootballStandings, FootballTeams
            // and FootballTournaments exist. HomeScore and VisitorScore are required ints, while
            // CurrentMinute and both penalty scores are nullable. ExtraTimeScore, FullTimeScore
            // and HalfTimeScore are text. This table is the principal for FootballMatchEvent and
            // FootballMatchLineup.
            migrationBuilder.CreateTable(
                name: "FootballMatches",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    GroupId = table.Column<int>(nullable: true),
                    HomeTeamId = table.Column<int>(nullable: true),
                    StadiumId = table.Column<int>(nullable: true),
                    StageId = table.Column<int>(nullable: true),
                    VisitorTeamId = table.Column<int>(nullable: true),
                    CreatedDate = table.Column<System.DateTime>(nullable: false),
                    Culture = table.Column<string>(nullable: true),
                    CurrentMinute = table.Column<int>(nullable: true),
                    EventUserId = table.Column<int>(nullable: false),
                    ExternalId = table.Column<int>(nullable: false),
                    ExternalReference = table.Column<string>(nullable: true),
                    ExtraTimeScore = table.Column<string>(nullable: true),
                    FootballTournamentId = table.Column<int>(nullable: true),
                    FullTimeScore = table.Column<string>(nullable: true),
                    HalfTimeScore = table.Column<string>(nullable: true),
                    HomePenaltyScore = table.Column<int>(nullable: true),
                    HomeScore = table.Column<int>(nullable: false),
                    HomeTeamFormation = table.Column<string>(nullable: true),
                    IsLive = table.Column<bool>(nullable: false),
                    KickoffDate = table.Column<System.DateTime>(nullable: false),
                    LastUpdatedDate = table.Column<System.DateTime>(nullable: false),
                    Name = table.Column<string>(nullable: true),
                    VisitorPenaltyScore = table.Column<int>(nullable: true),
                    VisitorScore = table.Column<int>(nullable: false),
                    VisitorTeamFormation = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_FootballMatches", x => x.Id);
                    table.ForeignKey(
                        name: "FK_FootballMatches_FootballGroups_GroupId",
                        column: x => x.GroupId,
                        principalTable: "FootballGroups",
                        principalColumn: "Id");
                    table.ForeignKey(
                        name: "FK_FootballMatches_FootballStadium_StadiumId",
                        column: x => x.StadiumId,
                        principalTable: "FootballStadium",
                        principalColumn: "Id");
                    // StageId points at FootballStandings, so the constraint name pairs that table
                    // with the StageId column. A match row with StageId 4 is accepted only if
                    // FootballStandings holds a row with Id 4.
                    table.ForeignKey(
                        name: "FK_FootballMatches_FootballStandings_StageId",
                        column: x => x.StageId,
                        principalTable: "FootballStandings",
                        principalColumn: "Id");
                    // HomeTeamId and VisitorTeamId both target FootballTeams, and nothing here
                    // keeps them different. HomeTeamId 3 with VisitorTeamId 3 passes both
                    // constraints as long as team 3 exists.
                    table.ForeignKey(
                        name: "FK_FootballMatches_FootballTeams_HomeTeamId",
                        column: x => x.HomeTeamId,
                        principalTable: "FootballTeams",
                        principalColumn: "Id");
                    table.ForeignKey(
                        name: "FK_FootballMatches_FootballTeams_VisitorTeamId",
                        column: x => x.VisitorTeamId,
                        principalTable: "FootballTeams",
                        principalColumn: "Id");
                    // A match carries its own FootballTournamentId, and a second tournament can
                    // also be reached through GroupId and FootballGroups. No constraint ties the
                    // two together, so they can name different tournaments.
                    table.ForeignKey(
                        name: "FK_FootballMatches_FootballTournaments_FootballTournamentId",
                        column: x => x.FootballTournamentId,
                        principalTable: "FootballTournaments",
                        principalColumn: "Id");
                });

            // FootballTeamStanding has five nullable foreign keys, into FootballGroups,
            // FootballTeams and MatchRecord. Points and Position are required ints. Position is
            // not unique, so two rows in one group may share a position.
            migrationBuilder.CreateTable(
                name: "FootballTeamStanding",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    AwayId = table.Column<int>(nullable: true),
                    HomeId = table.Column<int>(nullable: true),
                    OverallId = table.Column<int>(nullable: true),
                    TeamId = table.Column<int>(nullable: true),
                    CreatedDate = table.Column<System.DateTime>(nullable: false),
                    Culture = table.Column<string>(nullable: true),
                    EventUserId = table.Column<int>(nullable: false),
                    ExternalId = table.Column<int>(nullable: false),
                    ExternalReference = table.Column<string>(nullable: true),
                    FootballGroupId = table.Column<int>(nullable: true),
                    LastUpdatedDate = table.Column<System.DateTime>(nullable: false),
                    Points = table.Column<int>(nullable: false),
                    Position = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_FootballTeamStanding", x => x.Id);
                    table.ForeignKey(
                        name: "FK_FootballTeamStanding_FootballGroups_FootballGroupId",
                        column: x => x.FootballGroupId,
                        principalTable: "FootballGroups",
                        principalColumn: "Id");
                    table.ForeignKey(
                        name: "FK_FootballTeamStanding_FootballTeams_TeamId",
                        column: x => x.TeamId,
                        principalTable: "FootballTeams",
                        principalColumn: "Id");
                    // AwayId, HomeId and OverallId each reference MatchRecord. For example, a
                    // standing with AwayId 11, HomeId 12 and OverallId 13 needs three MatchRecord
                    // rows, yet the constraints would also accept all three set to 11. Because of
                    // these links, MatchRecord can only be dropped after this table.
                    table.ForeignKey(
                        name: "FK_FootballTeamStanding_MatchRecord_AwayId",
                        column: x => x.AwayId,
                        principalTable: "MatchRecord",
                        principalColumn: "Id");
                    table.ForeignKey(
                        name: "FK_FootballTeamStanding_MatchRecord_HomeId",
                        column: x => x.HomeId,
                        principalTable: "MatchRecord",
                        principalColumn: "Id");
                    table.ForeignKey(
                        name: "FK_FootballTeamStanding_MatchRecord_OverallId",
                        column: x => x.OverallId,
                        principalTable: "MatchRecord",
                        principalColumn: "Id");
                });

            // ActivityGuestLists holds only the shared columns plus ActivtyId, the nullable link
            // to Activities, spelled as the model maps it. It sits between Activities and
            // ActivityGuestListItem, so it must be created after the first and before the second.
            migrationBuilder.CreateTable(
                name: "ActivityGuestLists",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    ActivtyId = table.Column<int>(nullable: true),
                    CreatedDate = table.Column<System.DateTime>(nullable: false),
                    Culture = table.Column<string>(nullable: true),
                    EventUserId = table.Column<int>(nullable: false),
                    ExternalReference = table.Column<string>(nullable: true),
                    LastUpdatedDate = table.Column<System.DateTime>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ActivityGuestLists", x => x.Id);
                    table.ForeignKey(
                        name: "FK_ActivityGuestLists_Activities_ActivtyId",
                        column: x => x.ActivtyId,
                        principalTable: "Activities",
                        principalColumn: "Id");
                });

            // TicketApproval points at TicketOwner through the nullable TicketOwnerId. It stores
            // ApprovalType and ApprovalResponse as required ints and Notes as optional text.
            migrationBuilder.CreateTable(
                name: "TicketApproval",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    TicketOwnerId = table.Column<int>(nullable: true),
                    ApprovalResponse = table.Column<int>(nullable: false),
                    ApprovalType = table.Column<int>(nullable: false),
                    CreatedDate = table.Column<System.DateTime>(nullable: false),
                    Culture = table.Column<string>(nullable: true),
                    EventId = table.Column<int>(nullable: false),
                    EventUserId = table.Column<int>(nullable: false),
                    ExternalReference = table.Column<string>(nullable: true),
                    LastUpdatedDate = table.Column<System.DateTime>(nullable: false),
                    Notes = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_TicketApproval", x => x.Id);
                    table.ForeignKey(
                        name: "FK_TicketApproval_TicketOwner_TicketOwnerId",
                        column: x => x.TicketOwnerId,
                        principalTable: "TicketOwner",
                        principalColumn: "Id");
                });

            // Tickets also points at TicketOwner, and neither link is unique, so one owner row can
            // be referenced by many tickets and many approvals. TicketCategoryId is a nullable int
            // with no constraint, next to the TicketCategory text. TicketStatus is a required int,
            // and IsPendingSend is a 0 or 1 flag.
            migrationBuilder.CreateTable(
                name: "Tickets",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    TicketOwnerId = table.Column<int>(nullable: true),
                    ApprovalReason = table.Column<string>(nullable: true),
                    Block = table.Column<string>(nullable: true),
                    CreatedDate = table.Column<System.DateTime>(nullable: false),
                    Culture = table.Column<string>(nullable: true),
                    EventId = table.Column<int>(nullable: false),
                    EventUserId = table.Column<int>(nullable: false),
                    ExternalReference = table.Column<string>(nullable: true),
                    FixtureNumber = table.Column<string>(nullable: true),
                    IsPendingSend = table.Column<bool>(nullable: false),
                    LastUpdatedDate = table.Column<System.DateTime>(nullable: false),
                    Row = table.Column<string>(nullable: true),
                    SeatNumber = table.Column<string>(nullable: true),
                    TicketCategory = table.Column<string>(nullable: true),
                    TicketCategoryId = table.Column<int>(nullable: true),
                    TicketNumber = table.Column<string>(nullable: true),
                    TicketStatus = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Tickets", x => x.Id);
                    table.ForeignKey(
                        name: "FK_Tickets_TicketOwner_TicketOwnerId",
                        column: x => x.TicketOwnerId,
                        principalTable: "TicketOwner",
                        principalColumn: "Id");
                });

            // FootballMatchEvent points at FootballMatches through the nullable FootballMatchId.
            // Minute and ExtraMinute are separate required ints that the table does not combine.
            // ExternalTeamId is a plain int, so the team is recorded by number rather than through
            // a FootballTeams constraint.
            migrationBuilder.CreateTable(
                name: "FootballMatchEvent",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    CreatedDate = table.Column<System.DateTime>(nullable: false),
                    Culture = table.Column<string>(nullable: true),
                    EventUserId = table.Column<int>(nullable: false),
                    ExternalReference = table.Column<string>(nullable: true),
                    ExternalTeamId = table.Column<int>(nullable: false),
                    ExtraMinute = table.Column<int>(nullable: false),
                    FootballMatchId = table.Column<int>(nullable: true),
                    LastUpdatedDate = table.Column<System.DateTime>(nullable: false),
                    Minute = table.Column<int>(nullable: false),
                    Name = table.Column<string>(nullable: true),
                    PlayerName = table.Column<string>(nullable: true),
                    Type = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_FootballMatchEvent", x => x.Id);
                    table.ForeignKey(
                        name: "FK_FootballMatchEvent_FootballMatches_FootballMatchId",
                        column: x => x.FootballMatchId,
                        principalTable: "FootballMatches",
                        principalColumn: "Id");
                });

            // FootballMatchLineup refers to a team twice: TeamId is a nullable foreign key into
            // FootballTeams, while ExternalTeamId is a required plain int, and nothing requires
            // the two to agree. PlayerNumber and FormationPosition are required ints, and Position
            // is text.
            migrationBuilder.CreateTable(
                name: "FootballMatchLineup",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    TeamId = table.Column<int>(nullable: true),
                    CreatedDate = table.Column<System.DateTime>(nullable: false),
                    Culture = table.Column<string>(nullable: true),
                    EventUserId = table.Column<int>(nullable: false),
                    ExternalReference = table.Column<string>(nullable: true),
                    ExternalTeamId = table.Column<int>(nullable: false),
                    FootballMatchId = table.Column<int>(nullable: true),
                    FormationPosition = table.Column<int>(nullable: false),
                    LastUpdatedDate = table.Column<System.DateTime>(nullable: false),
                    PlayerName = table.Column<string>(nullable: true),
                    PlayerNumber = table.Column<int>(nullable: false),
                    Position = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_FootballMatchLineup", x => x.Id);
                    table.ForeignKey(
                        name: "FK_FootballMatchLineup_FootballMatches_FootballMatchId",
                        column: x => x.FootballMatchId,
                        principalTable: "FootballMatches",
                        principalColumn: "Id");
                    table.ForeignKey(
                        name: "FK_FootballMatchLineup_FootballTeams_TeamId",
                        column: x => x.TeamId,
                        principalTable: "FootballTeams",
                        principalColumn: "Id");
                });

            // ActivityGuestListItem ends the deepest chain in the schema: item to
            // ActivityGuestLists to Activities to Guests. That chain fixes the order: Guests
            // before Activities, Activities before ActivityGuestLists, and this table last.
            // CheckedIn is a nullable date, so an item with no check-in keeps NULL there.
            migrationBuilder.CreateTable(
                name: "ActivityGuestListItem",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    ActivityGuestListId = table.Column<int>(nullable: true),
                    CheckedIn = table.Column<System.DateTime>(nullable: true),
                    CreatedDate = table.Column<System.DateTime>(nullable: false),
                    Culture = table.Column<string>(nullable: true),
                    EventUserId = table.Column<int>(nullable: false),
                    ExternalReference = table.Column<string>(nullable: true),
                    FirstName = table.Column<string>(nullable: true),
                    GuestEventExternalReference = table.Column<string>(nullable: true),
                    GuestExternalReference = table.Column<string>(nullable: true),
                    IsPendingSend = table.Column<bool>(nullable: false),
                    LastName = table.Column<string>(nullable: true),
                    LastUpdatedDate = table.Column<System.DateTime>(nullable: false),
                    Title = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ActivityGuestListItem", x => x.Id);
                    table.ForeignKey(
                        name: "FK_ActivityGuestListItem_ActivityGuestLists_ActivityGuestListId",
                        column: x => x.ActivityGuestListId,
                        principalTable: "ActivityGuestLists",
                        principalColumn: "Id");
                });

            // Indexes are created after all the tables, so every table they name already exists.
            // There are 27, one for each foreign-key column, and none is unique. SQLite does not
            // index a referencing column on its own, so without these, finding a parent's children
            // or checking a parent delete would scan the whole child table. Index names follow
            // IX_<table>_<column>.
            migrationBuilder.CreateIndex(
                name: "IX_AccommodationArrangement_GuestId",
                table: "AccommodationArrangement",
                column: "GuestId");

            migrationBuilder.CreateIndex(
                name: "IX_Activities_GuestId",
                table: "Activities",
                column: "GuestId");

            migrationBuilder.CreateIndex(
                name: "IX_ActivityGuestListItem_ActivityGuestListId",
                table: "ActivityGuestListItem",
                column: "ActivityGuestListId");

            // The index names the ActivtyId column exactly as the table spells it; a column name
            // that does not exist in the table would make Up fail at this step.
            migrationBuilder.CreateIndex(
                name: "IX_ActivityGuestLists_ActivtyId",
                table: "ActivityGuestLists",
                column: "ActivtyId");

            migrationBuilder.CreateIndex(
                name: "IX_Contact_ContactListId",
                table: "Contact",
                column: "ContactListId");

            migrationBuilder.CreateIndex(
                name: "IX_CustomContentSection_CustomContentId",
                table: "CustomContentSection",
                column: "CustomContentId");

            migrationBuilder.CreateIndex(
                name: "IX_FootballGroups_FootballTournamentId",
                table: "FootballGroups",
                column: "FootballTournamentId");

            // FootballMatches gets six indexes, one per foreign-key column, so looking up matches
            // by tournament, group, home team, stadium, stage or visiting team each uses an index.
            migrationBuilder.CreateIndex(
                name: "IX_FootballMatches_FootballTournamentId",
                table: "FootballMatches",
                column: "FootballTournamentId");

            migrationBuilder.CreateIndex(
                name: "IX_FootballMatches_GroupId",
                table: "FootballMatches",
                column: "GroupId");

            migrationBuilder.CreateIndex(
                name: "IX_FootballMatches_HomeTeamId",
                table: "FootballMatches",
                column: "HomeTeamId");

            migrationBuilder.CreateIndex(
                name: "IX_FootballMatches_StadiumId",
                table: "FootballMatches",
                column: "StadiumId");

            migrationBuilder.CreateIndex(
                name: "IX_FootballMatches_StageId",
                table: "FootballMatches",
                column: "StageId");

            migrationBuilder.CreateIndex(
                name: "IX_FootballMatches_VisitorTeamId",
                table: "FootballMatches",
                column: "VisitorTeamId");

            migrationBuilder.CreateIndex(
                name: "IX_FootballMatchEvent_FootballMatchId",
                table: "FootballMatchEvent",
                column: "FootballMatchId");

            migrationBuilder.CreateIndex(
                name: "IX_FootballMatchLineup_FootballMatchId",
                table: "FootballMatchLineup",
                column: "FootballMatchId");

            migrationBuilder.CreateIndex(
                name: "IX_FootballMatchLineup_TeamId",
                table: "FootballMatchLineup",
                column: "TeamId");

            migrationBuilder.CreateIndex(
                name: "IX_FootballStandings_FootballTournamentId",
                table: "FootballStandings",
                column: "FootballTournamentId");

            migrationBuilder.CreateIndex(
                name: "IX_FootballTeams_FootballTournamentId",
                table: "FootballTeams",
                column: "FootballTournamentId");

            // FootballTeamStanding gets five indexes to match its five foreign keys, including one
            // each for AwayId, HomeId and OverallId into MatchRecord.
            migrationBuilder.CreateIndex(
                name: "IX_FootballTeamStanding_AwayId",
                table: "FootballTeamStanding",
                column: "AwayId");

            migrationBuilder.CreateIndex(
                name: "IX_FootballTeamStanding_FootballGroupId",
                table: "FootballTeamStanding",
                column: "FootballGroupId");

            migrationBuilder.CreateIndex(
                name: "IX_FootballTeamStanding_HomeId",
                table: "FootballTeamStanding",
                column: "HomeId");

            migrationBuilder.CreateIndex(
                name: "IX_FootballTeamStanding_OverallId",
                table: "FootballTeamStanding",
                column: "OverallId");

            migrationBuilder.CreateIndex(
                name: "IX_FootballTeamStanding_TeamId",
                table: "FootballTeamStanding",
                column: "TeamId");

            migrationBuilder.CreateIndex(
                name: "IX_TicketApproval_TicketOwnerId",
                table: "TicketApproval",
                column: "TicketOwnerId");

            migrationBuilder.CreateIndex(
                name: "IX_TicketOwner_GuestId",
                table: "TicketOwner",
                column: "GuestId");

            migrationBuilder.CreateIndex(
                name: "IX_Tickets_TicketOwnerId",
                table: "Tickets",
                column: "TicketOwnerId");

            // This ends the index list. Each foreign key declared above has its index here, so a
            // foreign-key column added later keeps this pattern only if it gets its own
            // CreateIndex.
            migrationBuilder.CreateIndex(
                name: "IX_TravelArrangement_GuestId",
                table: "TravelArrangement",
                column: "GuestId");
        }

        /// <summary>
        /// Reverts this migration by dropping every table it created. Tables are dropped children
        /// first, so no table is removed while another table still holds a foreign key pointing at
        /// it.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The first twenty drops are tables that no other table references, so their order
            // among themselves is free. Ten of them hold no foreign keys at all.
            migrationBuilder.DropTable("AccommodationArrangement");
            // ActivityGuestListItem has to be gone before ActivityGuestLists is dropped further
            // down, since its ActivityGuestListId points there.
            migrationBuilder.DropTable("ActivityGuestListItem");
            migrationBuilder.DropTable("Contact");
            migrationBuilder.DropTable("CurrencyRates");
            migrationBuilder.DropTable("CustomContentSection");
            migrationBuilder.DropTable("EventUsers");
            migrationBuilder.DropTable("FAQs");
            // The match event and lineup tables reference FootballMatches, which is dropped later;
            // FootballMatchLineup also references FootballTeams.
            migrationBuilder.DropTable("FootballMatchEvent");
            migrationBuilder.DropTable("FootballMatchLineup");
            // FootballTeamStanding references FootballGroups and FootballTeams, and MatchRecord
            // three times, so it is dropped before all of them.
            migrationBuilder.DropTable("FootballTeamStanding");
            migrationBuilder.DropTable("GuestTypes");
            migrationBuilder.DropTable("Locations");
            migrationBuilder.DropTable("MenuItems");
            migrationBuilder.DropTable("Messages");
            migrationBuilder.DropTable("Phrases");
            migrationBuilder.DropTable("Policies");
            migrationBuilder.DropTable("SocialFeedItems");
            // TicketApproval and Tickets both point at TicketOwner, which can only be dropped once
            // both are removed.
            migrationBuilder.DropTable("TicketApproval");
            migrationBuilder.DropTable("Tickets");
            migrationBuilder.DropTable("TravelArrangement");
            // From here on come the tables the earlier ones referenced. They are safe to drop only
            // after those dependents are gone.
            migrationBuilder.DropTable("ActivityGuestLists");
            migrationBuilder.DropTable("ContactList");
            migrationBuilder.DropTable("CustomContents");
            // FootballMatches is dropped after its event and lineup tables and before the five
            // tables it references, all of which come at the end of the list.
            migrationBuilder.DropTable("FootballMatches");
            // MatchRecord has no remaining dependents once FootballTeamStanding is gone.
            migrationBuilder.DropTable("MatchRecord");
            // TicketOwner still references Guests, so it has to be dropped before Guests.
            migrationBuilder.DropTable("TicketOwner");
            // Activities can only be dropped after ActivityGuestLists, removed above, and must be
            // dropped before Guests.
            migrationBuilder.DropTable("Activities");
            // FootballGroups, FootballTeams and FootballStandings each point at
            // FootballTournaments. They were referenced by FootballMatches or
            // FootballTeamStanding, both of which are already dropped.
            migrationBuilder.DropTable("FootballGroups");
            migrationBuilder.DropTable("FootballTeams");
            // FootballStadium was referenced only by FootballMatches, which is already gone.
            migrationBuilder.DropTable("FootballStadium");
            migrationBuilder.DropTable("FootballStandings");
            // Guests and FootballTournaments go last, after every table that could depend on them.
            // Moving them earlier can make the drop fail when SQLite enforces foreign keys.
            migrationBuilder.DropTable("Guests");
            // After this drop, none of the 33 tables that Up created remains.
            migrationBuilder.DropTable("FootballTournaments");
        }
    }
}
