using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace SOLVORO.Mobile.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20240618140610_AddHyperlinkDisplayTextToPolicy")]
    public partial class AddHyperlinkDisplayTextToPolicy : Migration
    {

        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is nullable, so policies stored before this migration have no display
            // text and read back null.
            migrationBuilder.AddColumn<string>(
                name: "HyperlinkDisplayText",
                table: "Policies",
                type: "TEXT",
                nullable: true);
        }
    }
}
