using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

#nullable disable

namespace SOLVORO.Mobile.Data.Migrations
{
    /// <inheritdoc />
    [Microsoft.EntityFrameworkCore.Infrastructure.DbContext(typeof(AppDbContext))]
    [Microsoft.EntityFrameworkCore.Migrations.Migration("20240606100000_AddLastOnlineToGuest")]
    public partial class AddLastOnlineToGuest : Migration {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // A nullable DateTime stored as TEXT. Guests stored before this migration read back
            // null, which cannot be told apart from a guest never recorded online.
            migrationBuilder.AddColumn<System.DateTime>(
                name: "LastOnline",
                table: "Guests",
                type: "TEXT",
                nullable: true);
        }
    }
}
