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
            // The rename comes first because the index and the key below name the new column.
            migrationBuilder.RenameColumn(
                name: "LocationNameMapId",
                table: "Locations",
                newName: "LocationMapId");

            migrationBuilder.CreateIndex(
                name: "IX_Locations_LocationMapId",
                table: "Locations",
                column: "LocationMapId");

            // Restrict makes deleting a LocationMaps row fail while any Locations row still points
            // at it.
            migrationBuilder.AddForeignKey(
                name: "FK_Locations_LocationMaps_LocationMapId",
                table: "Locations",
                column: "LocationMapId",
                principalTable: "LocationMaps",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // This undoes Up in reverse order. The key is dropped before the index it may depend
            // on, and the rename comes last so both drops still find LocationMapId.
            migrationBuilder.DropForeignKey(
                name: "FK_Locations_LocationMaps_LocationMapId",
                table: "Locations");

            migrationBuilder.DropIndex(
                name: "IX_Locations_LocationMapId",
                table: "Locations");

            migrationBuilder.RenameColumn(
                name: "LocationMapId",
                table: "Locations",
                newName: "LocationNameMapId");
        }
    }
}
