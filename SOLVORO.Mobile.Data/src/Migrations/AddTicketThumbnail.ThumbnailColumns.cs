/*
 * Adds two nullable text columns, ThumbnailCacheKey and ThumbnailUrl, to the Tickets table when
 * applied, and removes both when rolled back, so Down undoes exactly what Up adds.
 */
#nullable disable

using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

namespace SOLVORO.Mobile.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20230703160126_AddTicketThumbnail")]
    public partial class AddTicketThumbnail : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable means existing ticket rows take null here, so the migration needs no
            // default value.
            migrationBuilder.AddColumn<string>(
                name: "ThumbnailCacheKey",
                table: "Tickets",
                type: "TEXT",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "ThumbnailUrl",
                table: "Tickets",
                type: "TEXT",
                nullable: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping these columns deletes any thumbnail keys or URLs already stored in them.
            migrationBuilder.DropColumn(
                name: "ThumbnailCacheKey",
                table: "Tickets");

            migrationBuilder.DropColumn(
                name: "ThumbnailUrl",
                table: "Tickets");
        }
    }
}
