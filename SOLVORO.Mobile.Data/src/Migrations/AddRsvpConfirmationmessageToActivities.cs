using SOLVORO.Mobile.Data;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace SOLVORO.Mobile.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20230717144029_AddRsvpConfirmationmessageToActivities")]
    public partial class AddRsvpConfirmationmessageToActivities : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AddColumn<string>(
                name: "RsvpConfirmationMessage",
                table: "Activities",
                type: "TEXT",
                nullable: true);
        }
    }
}
