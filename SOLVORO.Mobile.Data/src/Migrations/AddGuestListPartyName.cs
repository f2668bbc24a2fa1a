using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;

#nullable disable

namespace SOLVORO.Mobile.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20230621085611_AddGuestListPartyName")]
    public partial class AddGuestListPartyName : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is nullable with no default, so guests already in GuestListGuests read
            // back a null PartyName.
            migrationBuilder.AddColumn<string>(
                name: "PartyName",
                table: "GuestListGuests",
                type: "TEXT",
                nullable: true);
        }
    }
}
