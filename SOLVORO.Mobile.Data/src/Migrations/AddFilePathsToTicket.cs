/*
 * Adds three nullable TEXT columns to the Tickets table, holding a ticket's local file path, local
 * thumbnail path and uploaded file URI, and removes them on rollback. EF Core runs Up when
 * applying this migration and Down when reverting it.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using SOLVORO.Mobile.Data;

#nullable disable

namespace SOLVORO.Mobile.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20231115102201_AddFilePathsToTicket")]
    public partial class AddFilePathsToTicket : Migration
    {
        /// <summary>
        /// The columns are nullable, so existing ticket rows stay valid without a default and start
        /// out null.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AddColumn<string>(
                name: "LocalFilePath",
                table: "Tickets",
                type: "TEXT",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "LocalThumbnailPath",
                table: "Tickets",
                type: "TEXT",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "UploadedFileUri",
                table: "Tickets",
                type: "TEXT",
                nullable: true);
        }

        /// <summary>
        /// Drops exactly the three columns Up adds, which returns Tickets to its earlier shape and
        /// discards any paths or URIs stored in them.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "LocalFilePath",
                table: "Tickets");

            migrationBuilder.DropColumn(
                name: "LocalThumbnailPath",
                table: "Tickets");

            migrationBuilder.DropColumn(
                name: "UploadedFileUri",
                table: "Tickets");
        }
    }
}
