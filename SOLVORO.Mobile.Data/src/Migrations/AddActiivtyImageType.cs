/*
 * Adds two nullable text columns, ImageUrl and LocalImagePath, to the Activities table, and Down
 * drops the same two so the schema returns to its earlier shape.
 */
using Microsoft.EntityFrameworkCore.Migrations;

namespace SOLVORO.Mobile.Data.Migrations
{
    public partial class AddActiivtyImageType : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable, so existing Activities rows stay valid without needing a default value.
            migrationBuilder.AddColumn<string>(
                name: "ImageUrl",
                table: "Activities",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "LocalImagePath",
                table: "Activities",
                nullable: true);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "ImageUrl",
                table: "Activities");

            migrationBuilder.DropColumn(
                name: "LocalImagePath",
                table: "Activities");
        }
    }
}
