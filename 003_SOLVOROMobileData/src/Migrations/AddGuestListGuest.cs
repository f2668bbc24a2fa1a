using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

using SOLVORO.Mobile.Data;

#nullable disable

namespace SOLVORO.Mobile.Data.Migrations
{
    public partial class AddGuestListGuest : Migration
    {
        /// <summary>
        /// Reverts this migration by dropping the join table; any guest-to-list membership rows are
        /// lost.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable("GuestListGuests");
        }
    }
}
