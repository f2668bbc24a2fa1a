/*
 * An Entity Framework Core migration for SQLite that creates the GuestListGuests table and removes
 * it again on rollback. The DbContext attribute ties it to AppDbContext, and the Migration
 * attribute's id fixes its place in the ordered migration history. EF Core runs Up when the
 * database moves forward past this id and Down when it is reverted below it, so the two methods
 * must stay exact inverses.
 */
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

using SOLVORO.Mobile.Data;

#nullable disable

namespace SOLVORO.Mobile.Data.Migrations
{
    [Microsoft.EntityFrameworkCore.Infrastructure.DbContext(typeof(AppDbContext))]
    [Microsoft.EntityFrameworkCore.Migrations.Migration("20230605190000_AddGuestListGuest")]
    public partial class AddGuestListGuest : Migration
    {
        /// <summary>
        /// Creates the guest list; later migrations add the profile photo and the party columns.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Because SQLite has no native date or boolean types, DateTime values are stored as
            // TEXT and bool values as INTEGER (0 or 1). Only Id, IsPrimaryGuest, CreatedDate,
            // LastUpdatedDate, EventUserId and IsPolicyAccepted are NOT NULL, so inserts must
            // supply those. EventUserId is a plain integer column with no foreign key declared.
            migrationBuilder.CreateTable(
                name: "GuestListGuests",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    Name = table.Column<string>(type: "TEXT", nullable: true),
                    Title = table.Column<string>(type: "TEXT", nullable: true),
                    FirstName = table.Column<string>(type: "TEXT", nullable: true),
                    LastName = table.Column<string>(type: "TEXT", nullable: true),
                    Description = table.Column<string>(type: "TEXT", nullable: true),
                    PassportNumber = table.Column<string>(type: "TEXT", nullable: true),
                    HomeCurrency = table.Column<string>(type: "TEXT", nullable: true),
                    HomeTimezone = table.Column<string>(type: "TEXT", nullable: true),
                    Nationality = table.Column<string>(type: "TEXT", nullable: true),
                    ExternalSystemReference = table.Column<string>(type: "TEXT", nullable: true),
                    MeasurementPreference = table.Column<string>(type: "TEXT", nullable: true),
                    PreferredLanguage = table.Column<string>(type: "TEXT", nullable: true),
                    PhoneNumber = table.Column<string>(type: "TEXT", nullable: true),
                    Source = table.Column<string>(type: "TEXT", nullable: true),
                    FanId = table.Column<string>(type: "TEXT", nullable: true),
                    UserExternalReference = table.Column<string>(type: "TEXT", nullable: true),
                    Email = table.Column<string>(type: "TEXT", nullable: true),
                    DateRegistered = table.Column<System.DateTime>(type: "TEXT", nullable: true),
                    FilghtNumber = table.Column<string>(type: "TEXT", nullable: true),
                    SubscriptionExternalReference = table.Column<string>(type: "TEXT", nullable: true),
                    IsPrimaryGuest = table.Column<bool>(type: "INTEGER", nullable: false),
                    CreatedDate = table.Column<System.DateTime>(type: "TEXT", nullable: false),
                    ExternalReference = table.Column<string>(type: "TEXT", nullable: true),
                    LastUpdatedDate = table.Column<System.DateTime>(type: "TEXT", nullable: false),
                    Culture = table.Column<string>(type: "TEXT", nullable: true),
                    EventUserId = table.Column<int>(type: "INTEGER", nullable: false),
                    IsPolicyAccepted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    // The primary key is the only constraint. Together with the
                    // Sqlite:Autoincrement annotation, Id becomes an AUTOINCREMENT key, so SQLite
                    // hands out ever-increasing ids and does not reuse the id of a deleted row.
                    table.PrimaryKey("PK_GuestListGuests", x => x.Id);
                });
        }

        /// <summary>
        /// Rolling back discards the whole table, so every stored guest row is lost rather than
        /// kept.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable("GuestListGuests");
        }
    }
}
