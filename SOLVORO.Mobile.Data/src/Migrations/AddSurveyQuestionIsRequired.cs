/*
 * Adds a non-null boolean IsRequired column to the SurveyQuestion table, with existing rows set to
 * false, and drops it again on rollback.
 */
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

namespace SOLVORO.Mobile.Data.Migrations
{
    public partial class AddSurveyQuestionIsRequired : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AddColumn<bool>(
                name: "IsRequired",
                table: "SurveyQuestion",
                nullable: false,
                defaultValue: false);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping loses every stored IsRequired value, and re-running Up resets them all to
            // false.
            migrationBuilder.DropColumn(
                name: "IsRequired",
                table: "SurveyQuestion");
        }
    }
}
