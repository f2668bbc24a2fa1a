using Microsoft.EntityFrameworkCore.Migrations;

namespace SOLVORO.Mobile.Data.Migrations

{

    public partial class AddGuestDocuments : Migration
    {
        /// <summary>
        /// Reverts this migration; runs when rolling the local SQLite store back past it.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table deletes every stored guest document row.
            migrationBuilder.DropTable(
                name: "GuestDocument");
        }
    }
}
