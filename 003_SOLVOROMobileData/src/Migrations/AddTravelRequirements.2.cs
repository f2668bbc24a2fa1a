using Microsoft.EntityFrameworkCore.Migrations;

namespace SOLVORO.Mobile.Data.Migrations
{
    public partial class AddTravelRequirements : Microsoft.EntityFrameworkCore.Migrations.Migration
    {
        /// <summary>
        /// Reverts this migration; dropping the table also discards any travel requirement rows
        /// stored in it.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(name: "TravelRequirement");
        }
    }
}
