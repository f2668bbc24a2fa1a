/*
 * Defines an Entity Framework Core migration whose Up creates a TravelRequirement table, with an
 * autoincrementing integer key, an optional link to Guests and an index on that link. Down drops
 * the table again, so the two calls undo each other.
 */
using Microsoft.EntityFrameworkCore.Migrations;

namespace SOLVORO.Mobile.Data.Migrations
{
    public partial class AddTravelRequirements : Microsoft.EntityFrameworkCore.Migrations.Migration
    {
        /// <summary>
        /// Creates the travel requirements of each guest. (AddTravelRequirements.cs, left out of the
        /// build, created an unrelated table under this name.)
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Only the columns built with nullable: true may hold null, so a row can be saved
            // without an UploadDate or a GuestId.
            migrationBuilder.CreateTable(
                name: "TravelRequirement",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    Type = table.Column<int>(nullable: false),
                    UploadDate = table.Column<System.DateTime>(nullable: true),
                    AllowedTravelRequirementResults = table.Column<string>(nullable: true),
                    GuestId = table.Column<int>(nullable: true),
                    CreatedDate = table.Column<System.DateTime>(nullable: false),
                    ExternalReference = table.Column<string>(nullable: true),
                    LastUpdatedDate = table.Column<System.DateTime>(nullable: false),
                    Culture = table.Column<string>(nullable: true),
                    EventUserId = table.Column<int>(nullable: false),
                    IsPolicyAccepted = table.Column<bool>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_TravelRequirement", x => x.Id);
                    // A null GuestId passes this foreign key check, so a requirement need not
                    // belong to any guest.
                    table.ForeignKey(
                        name: "FK_TravelRequirement_Guests_GuestId",
                        column: x => x.GuestId,
                        principalTable: "Guests",
                        principalColumn: "Id");
                });

            // Indexing GuestId speeds up finding a guest's requirements by that column.
            migrationBuilder.CreateIndex(
                name: "IX_TravelRequirement_GuestId",
                table: "TravelRequirement",
                column: "GuestId");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table also removes its key, foreign key and index, so no separate calls
            // are needed.
            migrationBuilder.DropTable(name: "TravelRequirement");
        }
    }
}
