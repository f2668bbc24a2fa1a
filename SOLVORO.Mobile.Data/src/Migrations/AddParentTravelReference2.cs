/*
 * Entity Framework Core migration that adds two optional string columns to the TravelArrangement
 * table and removes them again on rollback. Up and Down change the same pair of columns.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace SOLVORO.Mobile.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20231017104929_AddParentTravelReference2")]
    public partial class AddParentTravelReference2 : Migration
    {
        /// <summary>
        /// Both columns are nullable, so existing rows simply hold NULL and need no default value.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AddColumn<string>(
                name: "CorrelationReference",
                table: "TravelArrangement",
                type: "TEXT",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "ParentExternalReference",
                table: "TravelArrangement",
                type: "TEXT",
                nullable: true);
        }

        /// <summary>
        /// Dropping the columns discards any references already stored in them.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "CorrelationReference",
                table: "TravelArrangement");

            migrationBuilder.DropColumn(
                name: "ParentExternalReference",
                table: "TravelArrangement");
        }
    }
}
