/*
 * Adds a required boolean IsEnableCheckin column to the Activities table on upgrade and drops it
 * on rollback.
 */
using Microsoft.EntityFrameworkCore.Migrations;

namespace SOLVORO.Mobile.Data.Migrations
{
    public partial class AddIsEnableCheckIn : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Rows already in the table get false, because a non-nullable column needs a value for
            // them.
            migrationBuilder.AddColumn<bool>(
                name: "IsEnableCheckin",
                table: "Activities",
                nullable: false,
                defaultValue: false);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Any flags stored in this column are lost on rollback.
            migrationBuilder.DropColumn(
                name: "IsEnableCheckin",
                table: "Activities");
        }
    }
}
