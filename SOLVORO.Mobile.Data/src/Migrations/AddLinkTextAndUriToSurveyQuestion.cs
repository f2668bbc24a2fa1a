/*
 * Entity Framework Core migration that adds two optional text columns, LinkText and LinkUri, to
 * the SurveyQuestion table in Up and drops them in Down, so reverting it restores the earlier
 * column set.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace SOLVORO.Mobile.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20231017095822_AddLinkTextAndUriToSurveyQuestion")]
    public partial class AddLinkTextAndUriToSurveyQuestion : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable, so existing SurveyQuestion rows need no default and simply hold null after
            // the column is added.
            migrationBuilder.AddColumn<string>(
                name: "LinkText",
                table: "SurveyQuestion",
                type: "TEXT",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "LinkUri",
                table: "SurveyQuestion",
                type: "TEXT",
                nullable: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down mirrors Up column for column; any link values stored in rows are lost when the
            // columns are dropped.
            migrationBuilder.DropColumn(
                name: "LinkText",
                table: "SurveyQuestion");

            migrationBuilder.DropColumn(
                name: "LinkUri",
                table: "SurveyQuestion");
        }
    }
}
