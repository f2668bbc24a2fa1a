/*
 * Adds the dashboard widget table to the app's SQLite database through Entity Framework Core
 * migrations. Up creates only the Widgets table, whose columns mirror the DashboardWidget entity
 * in the target model built by the designer partial class. Down drops that table, so applying and
 * reverting this migration leaves every other table untouched.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;

namespace SOLVORO.Mobile.Data.Migrations
{
    public partial class AddDashboard : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // String columns are nullable, while int, bool and DateTime columns are required,
            // matching the property types in the model.
            migrationBuilder.CreateTable(
                name: "Widgets",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    CreatedDate = table.Column<DateTime>(nullable: false),
                    Culture = table.Column<string>(nullable: true),
                    EventUserId = table.Column<int>(nullable: false),
                    ExternalLinkUri = table.Column<string>(nullable: true),
                    ExternalReference = table.Column<string>(nullable: true),
                    Header = table.Column<string>(nullable: true),
                    IsEnabled = table.Column<bool>(nullable: false),
                    IsPolicyAccepted = table.Column<bool>(nullable: false),
                    LastUpdatedDate = table.Column<DateTime>(nullable: false),
                    LocalImagePath = table.Column<string>(nullable: true),
                    Order = table.Column<int>(nullable: false),
                    Type = table.Column<int>(nullable: false),
                    UploadedImageUri = table.Column<string>(nullable: true),
                    WidgetText = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    // The Id key is filled in by SQLite on insert through the autoincrement
                    // annotation above.
                    table.PrimaryKey("PK_Widgets", x => x.Id);
                });
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table deletes every stored widget row.
            migrationBuilder.DropTable(
                name: "Widgets");
        }
    }
}
