/*
 * Creates the SQLite table of guest coupons as an EF Core migration for AppDbContext, ordered
 * among that context's migrations by the identifier in its Migration attribute. Up builds the
 * table with an autoincrementing integer key.
 */
#pragma warning disable CS1591

using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace SOLVORO.Mobile.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20220617090157_AddGuestCoupons")]
    public partial class AddGuestCoupons : Migration
    {
        /// <summary>
        /// Holds no state; all schema work happens in Up.
        /// </summary>
        public AddGuestCoupons()
        {
        }

        /// <summary>
        /// Creates the table of the guest's coupons.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Dates are stored as TEXT and the flag as INTEGER, since SQLite has no date or
            // boolean type. EventUserId is a required plain integer with no foreign key declared
            // here.
            migrationBuilder.CreateTable(
                name: "GuestCoupons",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    Name = table.Column<string>(type: "TEXT", nullable: true),
                    Description = table.Column<string>(type: "TEXT", nullable: true),
                    ImageUrl = table.Column<string>(type: "TEXT", nullable: true),
                    ValidFrom = table.Column<System.DateTime>(type: "TEXT", nullable: true),
                    ExpiryDate = table.Column<System.DateTime>(type: "TEXT", nullable: true),
                    RedeemDate = table.Column<System.DateTime>(type: "TEXT", nullable: true),
                    RedeemLocation = table.Column<string>(type: "TEXT", nullable: true),
                    VoidReason = table.Column<string>(type: "TEXT", nullable: true),
                    CreatedDate = table.Column<System.DateTime>(type: "TEXT", nullable: false),
                    ExternalReference = table.Column<string>(type: "TEXT", nullable: true),
                    LastUpdatedDate = table.Column<System.DateTime>(type: "TEXT", nullable: false),
                    Culture = table.Column<string>(type: "TEXT", nullable: true),
                    EventUserId = table.Column<int>(type: "INTEGER", nullable: false),
                    IsPolicyAccepted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    // Combined with the autoincrement annotation, SQLite assigns each new Id
                    // itself and does not reuse ids of deleted rows.
                    table.PrimaryKey("PK_GuestCoupons", x => x.Id);
                });
        }
    }
}
