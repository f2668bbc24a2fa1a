/*
 * Extends the existing SQLite schema in a single Up pass: it adds columns to eleven existing
 * tables and creates the SocialFeedSettings, TemperatureReadings and RecurringSurvey tables. The
 * DbContext and Migration attributes bind the class to AppDbContext and give the id by which
 * Entity Framework Core orders it among the other migrations and records it as applied. Every
 * non-nullable column added here carries a default, and that default is what rows already in the
 * table receive. The calls run in sequence, so any table that a foreign key or index names must
 * already exist when that call runs.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace SOLVORO.Mobile.Data.Migrations
{
    /// <summary>
    /// Adds the tables and columns of the entities that no earlier migration creates, so a fresh
    /// database holds the whole model.
    /// </summary>
    [DbContext(typeof(AppDbContext))]
    [Migration("20240620090000_AddMissingTablesAndColumns")]
    public partial class AddMissingTablesAndColumns : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // SQLite stores DateTime as TEXT. new DateTime(1, 1, 1, ...) is DateTime.MinValue, and
            // it goes into every EventUsers row that existed before this step, because a NOT NULL
            // column added to a table that has rows needs a default.
            migrationBuilder.AddColumn<DateTime>(
                name: "EventStartDate",
                table: "EventUsers",
                type: "TEXT",
                nullable: false,
                defaultValue: new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified));

            // Uses the same MinValue default as EventStartDate, so a row that existed before this
            // step reads its start and end as the same date until it is rewritten.
            migrationBuilder.AddColumn<DateTime>(
                name: "EventEndDate",
                table: "EventUsers",
                type: "TEXT",
                nullable: false,
                defaultValue: new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified));

            // Nullable and without a default, so existing rows hold null here.
            migrationBuilder.AddColumn<string>(
                name: "EventTimezone",
                table: "EventUsers",
                type: "TEXT",
                nullable: true);

            // A bool maps to an SQLite INTEGER holding 0 or 1. defaultValue false puts 0 into each
            // existing EventUsers row.
            migrationBuilder.AddColumn<bool>(
                name: "IsPrimaryGuest",
                table: "EventUsers",
                type: "INTEGER",
                nullable: false,
                defaultValue: false);

            // Existing rows get 0 and so read false.
            migrationBuilder.AddColumn<bool>(
                name: "IsCheckinEnabled",
                table: "EventUsers",
                type: "INTEGER",
                nullable: false,
                defaultValue: false);

            // CheckinDate is not nullable, so it has no null for the unset case, unlike
            // AccessTokenExpiry below. Rows that existed before this step hold MinValue instead.
            migrationBuilder.AddColumn<DateTime>(
                name: "CheckinDate",
                table: "EventUsers",
                type: "TEXT",
                nullable: false,
                defaultValue: new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified));

            migrationBuilder.AddColumn<string>(
                name: "GuestExternalReference",
                table: "EventUsers",
                type: "TEXT",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "ChatDisplayName",
                table: "EventUsers",
                type: "TEXT",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "DisclaimerText",
                table: "EventUsers",
                type: "TEXT",
                nullable: true);

            // Plain nullable text, so existing rows hold null here.
            migrationBuilder.AddColumn<string>(
                name: "AccessToken",
                table: "EventUsers",
                type: "TEXT",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "AppConfiguration",
                table: "EventUsers",
                type: "TEXT",
                nullable: true);

            // Nullable, so a row without a token keeps null rather than a MinValue date.
            migrationBuilder.AddColumn<DateTime>(
                name: "AccessTokenExpiry",
                table: "EventUsers",
                type: "TEXT",
                nullable: true);

            // IsPrimaryGuest is added to Guests as well as to EventUsers. These are two separate
            // columns, and this step copies nothing from one to the other; both start at 0.
            migrationBuilder.AddColumn<bool>(
                name: "IsPrimaryGuest",
                table: "Guests",
                type: "INTEGER",
                nullable: false,
                defaultValue: false);

            // The three Messages columns are nullable, so messages stored earlier read each of
            // them as null.
            migrationBuilder.AddColumn<string>(
                name: "FromDisplayName",
                table: "Messages",
                type: "TEXT",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "Location",
                table: "Messages",
                type: "TEXT",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "AttachmentUri",
                table: "Messages",
                type: "TEXT",
                nullable: true);

            // Backs EventPolicy.Description; existing policies read null.
            migrationBuilder.AddColumn<string>(
                name: "Description",
                table: "Policies",
                type: "TEXT",
                nullable: true);

            // Holds the text of a SocialFeedSettings ExternalReference. No foreign key is
            // declared, so the database does not enforce the link, and a post may name a setting
            // that has no row.
            migrationBuilder.AddColumn<string>(
                name: "SocialFeedSettingReference",
                table: "SocialFeedItems",
                type: "TEXT",
                nullable: true);

            // Apart from Description, the columns match the trailing set that every table created
            // in this step carries: CreatedDate, ExternalReference, LastUpdatedDate, Culture,
            // EventUserId and IsPolicyAccepted.
            migrationBuilder.CreateTable(
                name: "SocialFeedSettings",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    Description = table.Column<string>(type: "TEXT", nullable: true),
                    CreatedDate = table.Column<DateTime>(type: "TEXT", nullable: false),
                    ExternalReference = table.Column<string>(type: "TEXT", nullable: true),
                    LastUpdatedDate = table.Column<DateTime>(type: "TEXT", nullable: false),
                    Culture = table.Column<string>(type: "TEXT", nullable: true),
                    EventUserId = table.Column<int>(type: "INTEGER", nullable: false),
                    IsPolicyAccepted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    // Id is the primary key. With the Sqlite:Autoincrement annotation SQLite
                    // declares it INTEGER PRIMARY KEY AUTOINCREMENT, so the ids of deleted rows
                    // are not reused.
                    table.PrimaryKey("PK_SocialFeedSettings", x => x.Id);
                });

            // Nullable, so existing widgets read no local video path.
            migrationBuilder.AddColumn<string>(
                name: "LocalVideoPath",
                table: "Widgets",
                type: "TEXT",
                nullable: true);

            // Nullable text on AccommodationArrangement, so existing rows read it as null.
            migrationBuilder.AddColumn<string>(
                name: "SelectedGuests",
                table: "AccommodationArrangement",
                type: "TEXT",
                nullable: true);

            // Default 0 is the first CheckinMode member, HostCheckIn, so activities stored before
            // this step read as host check-in.
            migrationBuilder.AddColumn<int>(
                name: "CheckinMode",
                table: "Activities",
                type: "INTEGER",
                nullable: false,
                defaultValue: 0);

            // Nullable, so an activity with no check-in keeps null here.
            migrationBuilder.AddColumn<DateTime>(
                name: "CheckedInDate",
                table: "Activities",
                type: "TEXT",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "Clothing",
                table: "Activities",
                type: "TEXT",
                nullable: true);

            // The RequiredDocuments columns added here are nullable text, apart from
            // IsVisibleByGuest.
            migrationBuilder.AddColumn<string>(
                name: "UploadedFilePath",
                table: "RequiredDocuments",
                type: "TEXT",
                nullable: true);

            // This ContentType is TEXT, while CustomContentSection.ContentType is an int. The two
            // are separate values in separate tables.
            migrationBuilder.AddColumn<string>(
                name: "ContentType",
                table: "RequiredDocuments",
                type: "TEXT",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "EventDocumentExternalReferencce",
                table: "RequiredDocuments",
                type: "TEXT",
                nullable: true);

            // Existing documents get 0, so they read false until they are updated.
            migrationBuilder.AddColumn<bool>(
                name: "IsVisibleByGuest",
                table: "RequiredDocuments",
                type: "INTEGER",
                nullable: false,
                defaultValue: false);

            // Temperature is a double stored as REAL, and TemperatureScale and DataSource hold
            // integers. GuestReference is a Guid stored as TEXT and is required, while GuestId is
            // nullable. A reading therefore always carries the guest's Guid but need not point to
            // a local Guests row.
            migrationBuilder.CreateTable(
                name: "TemperatureReadings",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    Temperature = table.Column<double>(type: "REAL", nullable: false),
                    TemperatureScale = table.Column<int>(type: "INTEGER", nullable: false),
                    DataSource = table.Column<int>(type: "INTEGER", nullable: false),
                    GuestReference = table.Column<Guid>(type: "TEXT", nullable: false),
                    GuestId = table.Column<int>(type: "INTEGER", nullable: true),
                    CreatedDate = table.Column<DateTime>(type: "TEXT", nullable: false),
                    ExternalReference = table.Column<string>(type: "TEXT", nullable: true),
                    LastUpdatedDate = table.Column<DateTime>(type: "TEXT", nullable: false),
                    Culture = table.Column<string>(type: "TEXT", nullable: true),
                    EventUserId = table.Column<int>(type: "INTEGER", nullable: false),
                    IsPolicyAccepted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    // Id is the primary key, set by SQLite autoincrement.
                    table.PrimaryKey("PK_TemperatureReadings", x => x.Id);
                    // The foreign key to Guests.Id passes no onDelete, so MigrationBuilder uses
                    // ReferentialAction.NoAction, unlike the cascade on RecurringSurvey below.
                    // Because GuestId is nullable, a reading with no GuestId is accepted.
                    table.ForeignKey(
                        name: "FK_TemperatureReadings_Guests_GuestId",
                        column: x => x.GuestId,
                        principalTable: "Guests",
                        principalColumn: "Id");
                });

            // DepartureInstructions through ArrivalTerminal, plus GuestExternalReference and
            // LocalTicketDocumentPath, are nullable TEXT, so existing arrangements read each of
            // them as null.
            migrationBuilder.AddColumn<string>(
                name: "DepartureInstructions",
                table: "TravelArrangement",
                type: "TEXT",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "ArrivalInstructions",
                table: "TravelArrangement",
                type: "TEXT",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "LeadPassengers",
                table: "TravelArrangement",
                type: "TEXT",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "SelectedGuests",
                table: "TravelArrangement",
                type: "TEXT",
                nullable: true);

            // CheckIn is a nullable date, so arrangements that have not been checked in keep null.
            migrationBuilder.AddColumn<DateTime>(
                name: "CheckIn",
                table: "TravelArrangement",
                type: "TEXT",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "VehicleDescription",
                table: "TravelArrangement",
                type: "TEXT",
                nullable: true);

            // Required, so existing arrangements get 0 as their Quantity.
            migrationBuilder.AddColumn<int>(
                name: "Quantity",
                table: "TravelArrangement",
                type: "INTEGER",
                nullable: false,
                defaultValue: 0);

            // TravelArrangementClass is text and separate from the integer
            // TravelArrangementClassType added further down. This step fills neither one from the
            // other.
            migrationBuilder.AddColumn<string>(
                name: "TravelArrangementClass",
                table: "TravelArrangement",
                type: "TEXT",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "DepartureGate",
                table: "TravelArrangement",
                type: "TEXT",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "ArrivalGate",
                table: "TravelArrangement",
                type: "TEXT",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "BaggageClaim",
                table: "TravelArrangement",
                type: "TEXT",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "DepartureTerminal",
                table: "TravelArrangement",
                type: "TEXT",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "ArrivalTerminal",
                table: "TravelArrangement",
                type: "TEXT",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "GuestExternalReference",
                table: "TravelArrangement",
                type: "TEXT",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "LocalTicketDocumentPath",
                table: "TravelArrangement",
                type: "TEXT",
                nullable: true);

            // Existing rows get 0, the enum value numbered 0.
            migrationBuilder.AddColumn<int>(
                name: "TravelArrangementClassType",
                table: "TravelArrangement",
                type: "INTEGER",
                nullable: false,
                defaultValue: 0);

            // Same 0 default as TravelArrangementClassType, for the status.
            migrationBuilder.AddColumn<int>(
                name: "TravelArrangementStatus",
                table: "TravelArrangement",
                type: "INTEGER",
                nullable: false,
                defaultValue: 0);

            // Existing arrangements get 0, so they read as not provisional.
            migrationBuilder.AddColumn<bool>(
                name: "IsProvisional",
                table: "TravelArrangement",
                type: "INTEGER",
                nullable: false,
                defaultValue: false);

            // Maps the RecurringSurvey entity: Type holds a RecurringSurveyType as an integer, and
            // Frequency and SurveyId are required ints. The Surveys table must already exist for
            // the foreign key below to apply.
            migrationBuilder.CreateTable(
                name: "RecurringSurvey",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    StartDate = table.Column<DateTime>(type: "TEXT", nullable: false),
                    EndDate = table.Column<DateTime>(type: "TEXT", nullable: false),
                    Type = table.Column<int>(type: "INTEGER", nullable: false),
                    Frequency = table.Column<int>(type: "INTEGER", nullable: false),
                    SurveyId = table.Column<int>(type: "INTEGER", nullable: false),
                    CreatedDate = table.Column<DateTime>(type: "TEXT", nullable: false),
                    ExternalReference = table.Column<string>(type: "TEXT", nullable: true),
                    LastUpdatedDate = table.Column<DateTime>(type: "TEXT", nullable: false),
                    Culture = table.Column<string>(type: "TEXT", nullable: true),
                    EventUserId = table.Column<int>(type: "INTEGER", nullable: false),
                    IsPolicyAccepted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    // Id is the primary key, set by SQLite autoincrement.
                    table.PrimaryKey("PK_RecurringSurvey", x => x.Id);
                    // With cascade delete, deleting a Surveys row also deletes the RecurringSurvey
                    // row that points to it.
                    table.ForeignKey(
                        name: "FK_RecurringSurvey_Surveys_SurveyId",
                        column: x => x.SurveyId,
                        principalTable: "Surveys",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Every existing option gets Order 0. Options of one question then tie, and a query
            // sorted by Order leaves their relative order unspecified until distinct values are
            // stored.
            migrationBuilder.AddColumn<int>(
                name: "Order",
                table: "SurveyQuestionOption",
                type: "INTEGER",
                nullable: false,
                defaultValue: 0);

            // The unique index allows at most one RecurringSurvey per survey, so inserting a
            // second row with the same SurveyId fails. It is created after its table, as the calls
            // run in order.
            migrationBuilder.CreateIndex(
                name: "IX_RecurringSurvey_SurveyId",
                table: "RecurringSurvey",
                column: "SurveyId",
                unique: true);

            // Not unique, so a guest may have many readings. It speeds lookups of a guest's
            // readings by GuestId.
            migrationBuilder.CreateIndex(
                name: "IX_TemperatureReadings_GuestId",
                table: "TemperatureReadings",
                column: "GuestId");
        }
    }
}
