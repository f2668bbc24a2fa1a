/*
 * Schema migration for the GuestDocument table, tied to AppDbContext by its attributes. Up adds
 * six columns and Down drops the same six, so applying and then reverting leaves the table with
 * its earlier set of columns. The migration identifier is what the migrations history records and
 * orders by.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace SOLVORO.Mobile.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20230623122741_AddGuestDocumentFiels")]
    public partial class AddGuestDocumentFiels : Migration
    {
        /// <summary>
        /// Rows that already exist get null in the four text columns and false in the two flag
        /// columns.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AddColumn<string>(
                name: "Block",
                table: "GuestDocument",
                type: "TEXT",
                nullable: true);

            // Booleans are stored as INTEGER. Because these flags are non-null, the default false
            // is what lets existing rows meet the NOT NULL rule when the column is added.
            migrationBuilder.AddColumn<bool>(
                name: "IsAvailableInWallet",
                table: "GuestDocument",
                type: "INTEGER",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<bool>(
                name: "IsShowBarcode",
                table: "GuestDocument",
                type: "INTEGER",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<string>(
                name: "Match",
                table: "GuestDocument",
                type: "TEXT",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "Row",
                table: "GuestDocument",
                type: "TEXT",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "Seat",
                table: "GuestDocument",
                type: "TEXT",
                nullable: true);
        }

        /// <summary>
        /// Dropping a column discards any values written to it since Up ran.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "Block",
                table: "GuestDocument");

            migrationBuilder.DropColumn(
                name: "IsAvailableInWallet",
                table: "GuestDocument");

            migrationBuilder.DropColumn(
                name: "IsShowBarcode",
                table: "GuestDocument");

            migrationBuilder.DropColumn(
                name: "Match",
                table: "GuestDocument");

            migrationBuilder.DropColumn(
                name: "Row",
                table: "GuestDocument");

            // After this last drop, the table has the same columns it had before Up.
            migrationBuilder.DropColumn(
                name: "Seat",
                table: "GuestDocument");
        }
    }
}
