using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace SOLVORO.Mobile.Data.Migrations
{
    /// <inheritdoc />
    [Microsoft.EntityFrameworkCore.Infrastructure.DbContext(typeof(AppDbContext))]
    [Microsoft.EntityFrameworkCore.Migrations.Migration("20240503160000_AddIsVisibleToTabItem")]
    public partial class AddIsVisibleToTabItem : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The false default is written into existing rows, so every tab item stored before
            // this upgrade is hidden until it is updated.
            migrationBuilder.AddColumn<bool>(
                name: "IsVisible",
                table: "TabItems",
                type: "INTEGER",
                nullable: false,
                defaultValue: false);
        }
    }
}
