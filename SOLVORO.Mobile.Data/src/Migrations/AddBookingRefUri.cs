/*
 * Adds a nullable TEXT column, BookingReferenceUri, to the TravelArrangement table for
 * AppDbContext, and drops it on rollback.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace SOLVORO.Mobile.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20240205133547_AddBookingRefUri")]
    public partial class AddBookingRefUri : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Being nullable, the column can be added to existing rows without supplying a default
            // value.
            migrationBuilder.AddColumn<string>(
                name: "BookingReferenceUri",
                table: "TravelArrangement",
                type: "TEXT",
                nullable: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards any URIs stored in it.
            migrationBuilder.DropColumn(
                name: "BookingReferenceUri",
                table: "TravelArrangement");
        }
    }
}
