/*
 * Drops the IsHome column from TabItems, and on rollback adds it back as a non-null boolean.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace SOLVORO.Mobile.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20240606091020_RemoveIsHomeFromTabMenuItem")]
    public partial class RemoveIsHomeFromTabMenuItem : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Raw SQL sends this exact statement to the database.
            migrationBuilder.Sql("ALTER TABLE \"TabItems\" DROP COLUMN \"IsHome\";");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Rollback restores the column, not its data: every row gets false.
            migrationBuilder.AddColumn<bool>(
                name: "IsHome",
                table: "TabItems",
                type: "INTEGER",
                nullable: false,
                defaultValue: false);
        }
    }
}
