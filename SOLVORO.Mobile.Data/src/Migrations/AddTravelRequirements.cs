/*
 * Entity Framework Core schema migration that adds a TravelRequirement table holding a guest's
 * travel and arrival details, ties each row to an existing Guests row, and indexes that link. Up
 * applies the change when the migration runner reaches this migration.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace SOLVORO.Mobile.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20200428110324_AddTravelRequirements")]
    public partial class AddTravelRequirements : Migration
    {
        /// <summary>
        /// Creates the table first and its index second, because the index names the table and can
        /// only be built once the table exists.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Id is the only generated column, through the SQLite autoincrement annotation. The
            // non-nullable dates, flags, counts and GuestId must be supplied on every insert.
            // String columns with maxLength are capped at that length, and those without it are
            // unbounded.
            migrationBuilder.CreateTable(
                name: "TravelRequirement",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    CreatedDate = table.Column<DateTime>(nullable: false),
                    FirstName = table.Column<string>(nullable: true),
                    ModifiedDate = table.Column<DateTime>(nullable: false),
                    LastName = table.Column<string>(nullable: true),
                    GuestId = table.Column<int>(nullable: false),
                    IsActive = table.Column<bool>(nullable: false),
                    ServiceType = table.Column<int>(nullable: false),
                    TravelPartySize = table.Column<int>(nullable: false),
                    ArrivalDate = table.Column<DateTime>(nullable: true),
                    ArrivalTime = table.Column<DateTime>(nullable: true),
                    Email = table.Column<string>(nullable: true),
                    FlightNumber = table.Column<string>(maxLength: 100, nullable: true),
                    ArrivalAirport = table.Column<string>(maxLength: 100, nullable: true),
                    DepartingAirport = table.Column<string>(maxLength: 100, nullable: true),
                    Requirements = table.Column<string>(maxLength: 500, nullable: true),
                    PostOp = table.Column<string>(maxLength: 100, nullable: true),
                    DepartingDate = table.Column<DateTime>(nullable: true),
                    DepartingTime = table.Column<DateTime>(nullable: true),
                    FlightDate = table.Column<DateTime>(nullable: true),
                    ReservationId = table.Column<string>(maxLength: 50, nullable: true),
                    AirlineName = table.Column<string>(nullable: true),
                    Interests = table.Column<string>(nullable: true),
                    Source = table.Column<string>(maxLength: 500, nullable: true),
                    FlightTime = table.Column<DateTime>(nullable: true),
                    AirlineId = table.Column<int>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_TravelRequirement", x => x.Id);
                    // GuestId is non-nullable, so every travel requirement must point at an
                    // existing guest. With Restrict, deleting a guest that still has travel
                    // requirements is refused instead of removing them too.
                    table.ForeignKey(
                        name: "FK_TravelRequirement_Guests_GuestId",
                        column: x => x.GuestId,
                        principalTable: "Guests",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                });

            // Indexes GuestId so that looking up one guest's travel requirements, and checking the
            // foreign key when a guest is deleted, avoid a full table scan.
            migrationBuilder.CreateIndex(
                name: "IX_TravelRequirement_GuestId",
                table: "TravelRequirement",
                column: "GuestId");
        }
    }
}
