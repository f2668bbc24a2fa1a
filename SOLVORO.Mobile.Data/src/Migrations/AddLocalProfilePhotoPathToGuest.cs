/*
 * Adds a nullable LocalProfilePhotoPath text column to the Guests table, so guest rows that
 * already exist stay valid and read the path as null.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace SOLVORO.Mobile.Data.Migrations
{
    /// <inheritdoc />
    public partial class AddLocalProfilePhotoPathToGuest : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AddColumn<string>(
                name: "LocalProfilePhotoPath",
                table: "Guests",
                type: "TEXT",
                nullable: true);
        }
    }
}
