/*
 * Schema migration that adds a required integer "Type" column to the LocationMaps table when
 * applied, tying itself to AppDbContext through its attributes.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional
#pragma warning disable IDE0079 // Don't whine that suppression is unnecessary because it explicitly suppresses the compiler (which is currently not aware of that AD0001 would have been given)

namespace SOLVORO.Mobile.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20240416091856_AddMapTypeToLocationMap")]
    public partial class AddMapTypeToLocationMap : Migration
    {
        public AddMapTypeToLocationMap()
        {
        }

        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Because the column is non-nullable, SQLite needs a default to fill rows that already
            // exist, so every earlier location map reads back as 0.
            migrationBuilder.AddColumn<int>(
                name: "Type",
                table: "LocationMaps",
                type: "INTEGER",
                nullable: false,
                defaultValue: 0);
        }
    }
}
