using SOLVORO.Mobile.Data;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace SOLVORO.Mobile.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20230619072134_AddUploadDateToGuestDocument")]
    public partial class AddUploadDateToGuestDocument : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is non-nullable, so rows that already exist are filled with
            // DateTime.MinValue (0001-01-01) rather than a real upload date.
            migrationBuilder.AddColumn<System.DateTime>(
                name: "UploadDate",
                table: "GuestDocument",
                type: "TEXT",
                nullable: false,
                defaultValue: new System.DateTime(1, 1, 1, 0, 0, 0, 0, System.DateTimeKind.Unspecified));
        }
    }
}
