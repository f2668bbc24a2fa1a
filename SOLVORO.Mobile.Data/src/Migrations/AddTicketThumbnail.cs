/*
 * An EF Core migration that adds a nullable TEXT column, LocalThumbnailPath, to the GuestDocument
 * table in Up and removes it in Down, so the two methods must stay mirror images.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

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
            // Nullable, so existing rows get null and need no default value.
            migrationBuilder.AddColumn<string>(
                name: "LocalThumbnailPath",
                table: "GuestDocument",
                type: "TEXT",
                nullable: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Reverses Up, discarding any paths already stored.
            migrationBuilder.DropColumn(
                name: "LocalThumbnailPath",
                table: "GuestDocument");
        }
    }
}
