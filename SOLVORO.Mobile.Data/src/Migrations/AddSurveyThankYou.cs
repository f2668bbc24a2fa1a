/*
 * Adds a nullable ThankYouMessage text column to the Surveys table, and drops it again when the
 * migration is reverted.
 */
using Microsoft.EntityFrameworkCore.Migrations;

namespace SOLVORO.Mobile.Data.Migrations
{
    public partial class AddSurveyThankYou : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Being nullable, existing survey rows take null and need no default value.
            migrationBuilder.AddColumn<string>(
                name: "ThankYouMessage",
                table: "Surveys",
                nullable: true);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Reverting discards any messages already stored in the column.
            migrationBuilder.DropColumn(
                name: "ThankYouMessage",
                table: "Surveys");
        }
    }
}
