/*
 * Adds three reminder and time zone columns to the Activities table, and removes them again when
 * the migration is rolled back.
 */
using Microsoft.EntityFrameworkCore.Migrations;

namespace SOLVORO.Mobile.Data.Migrations
{
    public partial class AddActiivtyChanges : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is non-nullable, so the default of 0 fills it for existing rows, which
            // could not otherwise satisfy NOT NULL.
            migrationBuilder.AddColumn<int>(
                name: "ReminderNotificationInMinutes",
                table: "Activities",
                nullable: false,
                defaultValue: 0);

            // Existing rows get null here, so readers must allow a missing reminder text.
            migrationBuilder.AddColumn<string>(
                name: "ReminderText",
                table: "Activities",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "Timezone",
                table: "Activities",
                nullable: true);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Rolling back deletes these columns and any values stored in them.
            migrationBuilder.DropColumn(
                name: "ReminderNotificationInMinutes",
                table: "Activities");

            migrationBuilder.DropColumn(
                name: "ReminderText",
                table: "Activities");

            migrationBuilder.DropColumn(
                name: "Timezone",
                table: "Activities");
        }
    }
}
