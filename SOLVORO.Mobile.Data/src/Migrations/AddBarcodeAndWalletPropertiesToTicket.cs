/*
 * Entity Framework Core migration that adds two nullable text columns and two required boolean
 * columns to the Tickets table. Down drops the same four columns that Up adds, discarding their
 * data.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

#nullable disable

namespace SOLVORO.Mobile.Data.Migrations
{
    /// <inheritdoc />
    public partial class AddBarcodeAndWalletPropertiesToTicket : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable, so rows already in Tickets get null here and need no default.
            migrationBuilder.AddColumn<string>(
                name: "BarcodeData",
                table: "Tickets",
                type: "TEXT",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "BarcodeFormat",
                table: "Tickets",
                type: "TEXT",
                nullable: true);

            // The column is not nullable, so the default of false supplies a value for every
            // existing row when the column is added.
            migrationBuilder.AddColumn<bool>(
                name: "IsAvailableInWallet",
                table: "Tickets",
                type: "INTEGER",
                nullable: false,
                defaultValue: false);

            // Same as the column above: existing tickets start with this flag false.
            migrationBuilder.AddColumn<bool>(
                name: "IsShowBarcode",
                table: "Tickets",
                type: "INTEGER",
                nullable: false,
                defaultValue: false);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Any data stored in these columns is lost; running Up again recreates them as null or
            // false.
            migrationBuilder.DropColumn(
                name: "BarcodeData",
                table: "Tickets");

            migrationBuilder.DropColumn(
                name: "BarcodeFormat",
                table: "Tickets");

            migrationBuilder.DropColumn(
                name: "IsAvailableInWallet",
                table: "Tickets");

            migrationBuilder.DropColumn(
                name: "IsShowBarcode",
                table: "Tickets");
        }
    }
}
