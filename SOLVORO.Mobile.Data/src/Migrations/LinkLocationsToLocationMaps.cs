/*
 * Adds, and on rollback removes, a SQLite table of location rows that may each belong to one
 * LocationMaps row. Up creates the table with its foreign key and then indexes that key; Down
 * drops the table, and its index goes with it.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace SOLVORO.Mobile.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20220513110304_LinkLocationsToLocationMaps")]
    public partial class LinkLocationsToLocationMaps : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // SQLite assigns Id on insert; column types follow SQLite storage classes, so booleans
            // are INTEGER and DateTime values TEXT.
            migrationBuilder.CreateTable(
                name: "LocationMapLocation",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    HotspotId = table.Column<string>(type: "TEXT", nullable: true),
                    LocationMapId = table.Column<int>(type: "INTEGER", nullable: true),
                    MinLat = table.Column<DateTime>(type: "TEXT", nullable: false),
                    MaxLat = table.Column<DateTime>(type: "TEXT", nullable: false),
                    MaterialColor = table.Column<string>(type: "TEXT", nullable: true),
                    ObservationsCount = table.Column<int>(type: "INTEGER", nullable: false),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_LocationMapLocation", x => x.Id);
                    // LocationMapId is nullable, so a row may have no map; Restrict makes deleting
                    // a LocationMaps row fail while rows here still reference it.
                    table.ForeignKey(
                        name: "FK_LocationMapLocation_LocationMaps_LocationMapId",
                        column: x => x.LocationMapId,
                        principalTable: "LocationMaps",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                });

            // Lets lookups of one map's locations avoid scanning the whole table.
            migrationBuilder.CreateIndex(
                name: "IX_LocationMapLocation_LocationMapId",
                table: "LocationMapLocation",
                column: "LocationMapId");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "LocationMapLocation");
        }
    }
}
