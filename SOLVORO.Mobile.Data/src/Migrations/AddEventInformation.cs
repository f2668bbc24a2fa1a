using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace SOLVORO.Mobile.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20220817155448_AddEventInformation")]
    public partial class AddEventInformation : Migration
    {
        /// <summary>
        /// Creates the event information table; it has the base columns only.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Unlike EventDate, EventUserId has no foreign key or index here. Deleting an
            // EventUsers row leaves these rows in place, and a missing user is not rejected.
            migrationBuilder.CreateTable(
                name: "EventInformation",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    CreatedDate = table.Column<System.DateTime>(type: "TEXT", nullable: false),
                    ExternalReference = table.Column<string>(type: "TEXT", nullable: true),
                    LastUpdatedDate = table.Column<System.DateTime>(type: "TEXT", nullable: false),
                    Culture = table.Column<string>(type: "TEXT", nullable: true),
                    EventUserId = table.Column<int>(type: "INTEGER", nullable: false),
                    IsPolicyAccepted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_EventInformation", x => x.Id);
                });
        }
    }
}
