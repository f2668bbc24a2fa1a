/*
 * Adds a nullable integer column, ConnectingItineraryGuestId, to the Guests table, with an index
 * on it. Entity Framework Core runs Up when the migration is applied and Down when it is rolled
 * back.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace SOLVORO.Mobile.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20240521133524_AddItineraryGuestsToGuest")]
    public partial class AddItineraryGuestsToGuest : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Being nullable, the column needs no value for existing Guests rows, which get NULL.
            migrationBuilder.AddColumn<int>(
                name: "ConnectingItineraryGuestId",
                table: "Guests",
                type: "INTEGER",
                nullable: true);

            // Indexes the new column so guests can be looked up by ConnectingItineraryGuestId
            // without a full table scan.
            migrationBuilder.CreateIndex(
                name: "IX_Guests_ConnectingItineraryGuestId",
                table: "Guests",
                column: "ConnectingItineraryGuestId");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropForeignKey(
                name: "FK_Guests_Guests_ConnectingItineraryGuestId",
                table: "Guests");

            // The index is dropped before the column it covers.
            migrationBuilder.DropIndex(
                name: "IX_Guests_ConnectingItineraryGuestId",
                table: "Guests");

            migrationBuilder.DropColumn(
                name: "ConnectingItineraryGuestId",
                table: "Guests");
        }
    }
}
