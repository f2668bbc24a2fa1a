/*
 * Adds four columns to the FAQs table and removes them again on rollback, as an Entity Framework
 * Core migration; Up and Down must stay mirror images so that migrating forward and back leaves
 * the schema unchanged.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace SOLVORO.Mobile.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20240614140526_AddNavigationPropertiesToFaqs")]
    public partial class AddNavigationPropertiesToFaqs : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Existing FAQ rows get 0 here, because a non-nullable column added to a populated
            // table needs a default value.
            migrationBuilder.AddColumn<int>(
                name: "FeatureType",
                table: "FAQs",
                type: "INTEGER",
                nullable: false,
                defaultValue: 0);

            // Nullable, so existing rows simply hold null and no default is needed.
            migrationBuilder.AddColumn<string>(
                name: "HyperlinkDisplayText",
                table: "FAQs",
                type: "TEXT",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "NavigationDestinationParameter",
                table: "FAQs",
                type: "TEXT",
                nullable: true);

            // Like FeatureType, existing rows start at 0.
            migrationBuilder.AddColumn<int>(
                name: "NavigationDestinationType",
                table: "FAQs",
                type: "INTEGER",
                nullable: false,
                defaultValue: 0);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping these columns discards any values stored in them since Up ran.
            migrationBuilder.DropColumn(
                name: "FeatureType",
                table: "FAQs");

            migrationBuilder.DropColumn(
                name: "HyperlinkDisplayText",
                table: "FAQs");

            migrationBuilder.DropColumn(
                name: "NavigationDestinationParameter",
                table: "FAQs");

            migrationBuilder.DropColumn(
                name: "NavigationDestinationType",
                table: "FAQs");
        }
    }
}
