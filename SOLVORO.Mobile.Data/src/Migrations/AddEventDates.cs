using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace SOLVORO.Mobile.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20230104091647_AddEventDates")]
    public partial class AddEventDates : Migration
    {
        /// <summary>
        /// Creates the event dates of each event user; rows go with their EventUsers row.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Dates are stored as TEXT and booleans as INTEGER. CheckinDate is the only optional
            // date.
            migrationBuilder.CreateTable(
                name: "EventDate",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    StartDate = table.Column<System.DateTime>(type: "TEXT", nullable: false),
                    CheckinDate = table.Column<System.DateTime>(type: "TEXT", nullable: true),
                    CreatedDate = table.Column<System.DateTime>(type: "TEXT", nullable: false),
                    ExternalReference = table.Column<string>(type: "TEXT", nullable: true),
                    LastUpdatedDate = table.Column<System.DateTime>(type: "TEXT", nullable: false),
                    Culture = table.Column<string>(type: "TEXT", nullable: true),
                    EventUserId = table.Column<int>(type: "INTEGER", nullable: false),
                    IsPolicyAccepted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_EventDate", x => x.Id);
                    // Cascade delete removes a user's event dates together with its EventUsers
                    // row.
                    table.ForeignKey(
                        name: "FK_EventDate_EventUsers_EventUserId",
                        column: x => x.EventUserId,
                        principalTable: "EventUsers",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // This index serves lookups and cascade deletes by EventUserId.
            migrationBuilder.CreateIndex(
                name: "IX_EventDate_EventUserId",
                table: "EventDate",
                column: "EventUserId");
        }
    }
}
