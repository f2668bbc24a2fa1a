/*
 * Entity Framework Core migration that adds a nullable text column, LocalFilePath, to the
 * GuestDocument table on upgrade and drops it again on rollback.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace SOLVORO.Mobile.Data.Migrations
{
    /// <inheritdoc />
    [Microsoft.EntityFrameworkCore.Infrastructure.DbContextAttribute(typeof(AppDbContext))]
    [Microsoft.EntityFrameworkCore.Migrations.MigrationAttribute("20230616102118_AddLocalFilePathToGuestDocuments")]
    public partial class AddLocalFilePathToGuestDocuments : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Being nullable with no default, the column can be added to existing rows, which then
            // hold null.
            migrationBuilder.AddColumn<string>(
                name: "LocalFilePath",
                table: "GuestDocument",
                type: "TEXT",
                nullable: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Rollback discards any paths stored in the column.
            migrationBuilder.DropColumn(
                name: "LocalFilePath",
                table: "GuestDocument");
        }
    }
}
