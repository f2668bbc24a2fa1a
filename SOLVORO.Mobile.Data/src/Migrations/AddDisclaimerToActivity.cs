/*
 * Entity Framework Core migration for AppDbContext that, when applied, adds an optional text
 * Disclaimer column to the Activities table.
 */
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using SOLVORO.Mobile.Data;

#nullable disable

#pragma warning disable CS1591

namespace SOLVORO.Mobile.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20240416113012_AddDisclaimerToActivity")]
    public partial class AddDisclaimerToActivity : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable, so existing Activities rows need no default and simply hold null in the
            // new column.
            migrationBuilder.AddColumn<string>(
                name: "Disclaimer",
                table: "Activities",
                type: "TEXT",
                nullable: true);
        }
    }
}
