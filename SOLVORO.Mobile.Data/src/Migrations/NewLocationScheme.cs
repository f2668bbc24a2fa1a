/*
 * Defines a schema step that EF Core's migration runner applies through Up and reverts through
 * Down against a SQLite database. Up creates LocationMaps before LocationMapLayer, because the
 * layer table's foreign key must point at a table that already exists. It then indexes that key
 * and adds a nullable map column to Locations. Down drops the layer table ahead of the map table.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace SOLVORO.Mobile.Data.Migrations
{
    public partial class NewLocationScheme : Migration
    {
        /// <summary>
        /// Creates the maps and their overlay layers, and gives Locations the map column that
        /// LinkLocationsToLocationMaps renames.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The coordinate columns are decimal but stored as TEXT, which is how EF Core's SQLite
            // provider keeps their exact digits; dates are also TEXT and the bool is INTEGER for
            // the same reason. The Autoincrement annotation makes SQLite emit AUTOINCREMENT, so
            // ids from deleted rows are not handed out again.
            migrationBuilder.CreateTable(
                name: "LocationMaps",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    Name = table.Column<string>(type: "TEXT", nullable: true),
                    Description = table.Column<string>(type: "TEXT", nullable: true),
                    CenterLatitude = table.Column<decimal>(type: "TEXT", nullable: false),
                    CenterLongitude = table.Column<decimal>(type: "TEXT", nullable: false),
                    ZoomRadius = table.Column<double>(type: "REAL", nullable: false),
                    CreatedDate = table.Column<System.DateTime>(type: "TEXT", nullable: false),
                    ExternalReference = table.Column<string>(type: "TEXT", nullable: true),
                    LastUpdatedDate = table.Column<System.DateTime>(type: "TEXT", nullable: false),
                    Culture = table.Column<string>(type: "TEXT", nullable: true),
                    EventUserId = table.Column<int>(type: "INTEGER", nullable: false),
                    IsPolicyAccepted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    // Id alone is the key, and no unique constraint is placed on Name or
                    // ExternalReference, so duplicate values in those columns are accepted.
                    table.PrimaryKey("PK_LocationMaps", x => x.Id);
                });

            // Layers repeat the map table's CreatedDate through IsPolicyAccepted columns, so both
            // tables carry the same bookkeeping fields.
            migrationBuilder.CreateTable(
                name: "LocationMapLayer",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    OverlayImageUri = table.Column<string>(type: "TEXT", nullable: true),
                    OverlayBoundTopLeftLatitude = table.Column<decimal>(type: "TEXT", nullable: false),
                    OverlayBoundTopLeftLongitude = table.Column<decimal>(type: "TEXT", nullable: false),
                    OverlayBoundTopRightLatitude = table.Column<decimal>(type: "TEXT", nullable: false),
                    OverlayBoundTopRightLongitude = table.Column<decimal>(type: "TEXT", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: true),
                    Description = table.Column<string>(type: "TEXT", nullable: true),
                    LocalOverlayImagePath = table.Column<string>(type: "TEXT", nullable: true),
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
                    table.PrimaryKey("PK_LocationMapLayer", x => x.Id);
                    // LocationMapId is nullable, so a layer can be saved without a map and the
                    // constraint is checked only when a value is set. A non-null value must match
                    // an existing LocationMaps Id.
                    table.ForeignKey(
                        name: "FK_LocationMapLayer_LocationMaps_LocationMapId",
                        column: x => x.LocationMapId,
                        principalTable: "LocationMaps",
                        principalColumn: "Id");
                });

            // The index is not unique, so many layers can share one map; it serves lookups of all
            // layers that belong to a given map.
            migrationBuilder.CreateIndex(
                name: "IX_LocationMapLayer_LocationMapId",
                table: "LocationMapLayer",
                column: "LocationMapId");

            // Because the column is nullable, existing Locations rows take NULL and need no
            // default value. No foreign key or index is created for it here.
            migrationBuilder.AddColumn<int>(
                name: "LocationNameMapId",
                table: "Locations",
                type: "INTEGER",
                nullable: true);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
    {
            // The child table goes first, since dropping LocationMaps while layer rows still point
            // at it would leave dangling references.
            migrationBuilder.DropTable(
                name: "LocationMapLayer");

            migrationBuilder.DropTable(
                name: "LocationMaps");
        }
    }
}
