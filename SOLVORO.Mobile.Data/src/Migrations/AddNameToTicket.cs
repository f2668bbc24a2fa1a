/*
 * Adds a nullable Name text column to the Tickets table, so tickets stored before this step read
 * Name as null.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace SOLVORO.Mobile.Data.Migrations
{
    /// <inheritdoc />
    public partial class AddNameToTicket : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AddColumn<string>(
                name: "Name",
                table: "Tickets",
                type: "TEXT",
                nullable: true);
        }
    }
}
