using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace SOLVORO.Mobile.Data.Migrations
{
    public partial class NewLocationScheme : Migration
    {
        /// <summary>
        /// Removes both location tables, losing any stored maps and layers.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
    {
            // LocationMapLayer is dropped before LocationMaps, presumably because its rows
            // reference the map table.
            migrationBuilder.DropTable(
                name: "LocationMapLayer");

            migrationBuilder.DropTable(
                name: "LocationMaps");
        }
    }
}
