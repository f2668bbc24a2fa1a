/*
 * Renames the map reference column on Locations and indexes it, then adds a LocationMapLocation
 * table whose nullable LocationMapId points at LocationMaps. Down undoes these steps in reverse
 * order: the new table goes first, then the Locations index, and the column gets its old name back
 * last. The attributes bind the migration to AppDbContext and give it the identifier that orders
 * it among the other migrations.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace SOLVORO.Mobile.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20220513110304_LinkLocationsToLocationMaps")]
    public partial class LinkLocationsToLocationMaps : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The rename comes first because the index below names the new column.
            migrationBuilder.RenameColumn(
                name: "LocationNameMapId",
                table: "Locations",
                newName: "LocationMapId");

            // The index is keyed by the new column name, so Down must drop it before renaming the
            // column back.
            migrationBuilder.CreateIndex(
                name: "IX_Locations_LocationMapId",
                table: "Locations",
                column: "LocationMapId");

            // The locations placed on each map.
            migrationBuilder.CreateTable(
                name: "LocationMapLocation",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    LocationMapId = table.Column<int>(type: "INTEGER", nullable: true),
                    CreatedDate = table.Column<System.DateTime>(type: "TEXT", nullable: false),
                    ExternalReference = table.Column<string>(type: "TEXT", nullable: true),
                    LastUpdatedDate = table.Column<System.DateTime>(type: "TEXT", nullable: false),
                    Culture = table.Column<string>(type: "TEXT", nullable: true),
                    EventUserId = table.Column<int>(type: "INTEGER", nullable: false),
                    IsPolicyAccepted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_LocationMapLocation", x => x.Id);
                    // LocationMapId is nullable, so a row may have no map. No onDelete is passed,
                    // so EF Core's default referential action applies.
                    table.ForeignKey(
                        name: "FK_LocationMapLocation_LocationMaps_LocationMapId",
                        column: x => x.LocationMapId,
                        principalTable: "LocationMaps",
                        principalColumn: "Id");
                });

            // Indexes the foreign key column so rows can be looked up by map.
            migrationBuilder.CreateIndex(
                name: "IX_LocationMapLocation_LocationMapId",
                table: "LocationMapLocation",
                column: "LocationMapId");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table also removes its index and its foreign key to LocationMaps.
            migrationBuilder.DropTable(
                name: "LocationMapLocation");

            migrationBuilder.DropForeignKey(
                name: "FK_Locations_LocationMaps_LocationMapId",
                table: "Locations");

            migrationBuilder.DropIndex(
                name: "IX_Locations_LocationMapId",
                table: "Locations");

            // This runs last because the index that named LocationMapId is already gone by this
            // point.
            migrationBuilder.RenameColumn(
                name: "LocationMapId",
                table: "Locations",
                newName: "LocationNameMapId");
        }
    }
}
