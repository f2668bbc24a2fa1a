using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace SOLVORO.Mobile.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20230605193701_AddGuestListGuestProfile")]
    public partial class AddGuestListGuestProfile : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Needs the GuestListGuests table from AddGuestListGuest. The column is nullable, so
            // existing guests start with no photo path.
            migrationBuilder.AddColumn<string>(
                name: "ProfilePhotoPath",
                table: "GuestListGuests",
                type: "TEXT",
                nullable: true);
        }
    }
}
