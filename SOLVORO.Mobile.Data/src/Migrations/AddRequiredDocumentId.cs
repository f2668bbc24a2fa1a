/*
 * Adds a required integer EventDocumentId column to RequiredDocuments on upgrade and drops it on
 * rollback.
 */
using Microsoft.EntityFrameworkCore.Migrations;

namespace SOLVORO.Mobile.Data.Migrations
{
    public partial class AddRequiredDocumentId : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is non-nullable, so existing rows need a default and each one gets 0.
            migrationBuilder.AddColumn<int>(
                name: "EventDocumentId",
                table: "RequiredDocuments",
                nullable: false,
                defaultValue: 0);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column loses its stored values, and running Up again resets them to 0.
            migrationBuilder.DropColumn(
                name: "EventDocumentId",
                table: "RequiredDocuments");
        }
    }
}
