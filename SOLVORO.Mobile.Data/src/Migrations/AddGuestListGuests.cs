/*
 * Adds a nullable integer column GuestListGuestId to the GuestListGuests table, plus an index on
 * it, in Up; Down removes them again.
 */
namespace SOLVORO.Mobile.Data.Migrations
{
    using Microsoft.EntityFrameworkCore.Infrastructure;
    using Microsoft.EntityFrameworkCore.Migrations;

    [DbContext(typeof(AppDbContext))]
    [Migration("20230626125513_AddGuestListGuests")]
    public partial class AddGuestListGuests : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable, so rows already in the table stay valid without a default and hold null
            // here.
            migrationBuilder.AddColumn<int>(
                name: "GuestListGuestId",
                table: "GuestListGuests",
                type: "INTEGER",
                nullable: true);

            // A non-unique index, so many rows may share one value while lookups by it avoid a
            // table scan.
            migrationBuilder.CreateIndex(
                name: "IX_GuestListGuests_GuestListGuestId",
                table: "GuestListGuests",
                column: "GuestListGuestId");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropForeignKey(
                name: "FK_GuestListGuests_GuestListGuests_GuestListGuestId",
                table: "GuestListGuests");

            migrationBuilder.DropIndex(
                name: "IX_GuestListGuests_GuestListGuestId",
                table: "GuestListGuests");

            // Dropped last, after the index that refers to this column is gone.
            migrationBuilder.DropColumn(
                name: "GuestListGuestId",
                table: "GuestListGuests");
        }
    }
}
