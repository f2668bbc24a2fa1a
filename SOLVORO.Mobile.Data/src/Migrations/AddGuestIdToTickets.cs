using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace SOLVORO.Mobile.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20231114114156_AddGuestIdToTickets")]
    public partial class AddGuestIdToTickets : Migration
    {
        /// <summary>
        /// Adds the guest a ticket belongs to. SQLite cannot add a foreign key to an existing
        /// table, so the column is indexed only.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AddColumn<int>(
                name: "GuestId",
                table: "Tickets",
                type: "INTEGER",
                nullable: true);

            migrationBuilder.CreateIndex(
                name: "IX_Tickets_GuestId",
                table: "Tickets",
                column: "GuestId");
        }
    }
}
