/*
 * Adds two optional text columns, ContactName and ContactNumber, to the TravelArrangement table
 * when applied, and removes them again when the migration is rolled back.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace SOLVORO.Mobile.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20240315111535_AddContactNameAndNumberToTravelArrangements")]
    public partial class AddContactNameAndNumberToTravelArrangements : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable so rows already in the table stay valid without a default value; existing
            // rows read back as null.
            migrationBuilder.AddColumn<string>(
                name: "ContactName",
                table: "TravelArrangement",
                type: "TEXT",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "ContactNumber",
                table: "TravelArrangement",
                type: "TEXT",
                nullable: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Rolling back discards any stored contact names and numbers, because the columns are
            // dropped with their data.
            migrationBuilder.DropColumn(
                name: "ContactName",
                table: "TravelArrangement");

            migrationBuilder.DropColumn(
                name: "ContactNumber",
                table: "TravelArrangement");
        }
    }
}
