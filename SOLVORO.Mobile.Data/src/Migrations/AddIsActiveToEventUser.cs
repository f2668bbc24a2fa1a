using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using SOLVORO.Mobile.Data;

#nullable disable

namespace SOLVORO.Mobile.Data.Migrations {
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20240102095513_AddIsActiveToEventUser")]
    public partial class AddIsActiveToEventUser : Migration {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder) {
            // SQLite adds a NOT NULL column only if it has a non-null default. As a result, every
            // event user present at upgrade becomes inactive (0).
            migrationBuilder.AddColumn<bool>(
                name: "IsActive",
                table: "EventUsers",
                type: "INTEGER",
                nullable: false,
                defaultValue: false);
        }
    }
}
