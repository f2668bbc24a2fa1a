using SOLVORO.Mobile.Data.Migrations;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace SOLVORO.Mobile.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20240606111206_AddGroupNamesToGuest")]
    public partial class AddGroupNamesToGuest : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable text, so guests already stored get null group names.
            migrationBuilder.AddColumn<string>(
                name: "GroupNames",
                table: "Guests",
                type: "TEXT",
                nullable: true);
        }
    }
}
