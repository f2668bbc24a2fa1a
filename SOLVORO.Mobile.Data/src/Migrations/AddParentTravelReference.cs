using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace SOLVORO.Mobile.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20231017104554_AddParentTravelReference")]
    public partial class AddParentTravelReference : Migration
    {
        /// <summary>
        /// Adds nothing: the parent and correlation references are added by
        /// AddParentTravelReference2, three minutes later.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
        }
    }
}
