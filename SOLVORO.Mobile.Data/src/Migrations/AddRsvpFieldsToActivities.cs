/*
 * Entity Framework Core migration that adds four RSVP columns to the Activities table and drops
 * them again on rollback. Up adds two nullable TEXT date columns and two required INTEGER columns.
 * Down removes the same four columns.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace SOLVORO.Mobile.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20230717112227_AddRsvpFieldsToActivities")]
    public partial class AddRsvpFieldsToActivities : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable, so existing rows and activities without an accept date keep null here.
            migrationBuilder.AddColumn<DateTime>(
                name: "RsvpAcceptDate",
                table: "Activities",
                type: "TEXT",
                nullable: true);

            // The default of 0 gives every existing row a value for this non-null column. The same
            // holds for RsvpStatus.
            migrationBuilder.AddColumn<int>(
                name: "RsvpMode",
                table: "Activities",
                type: "INTEGER",
                nullable: false,
                defaultValue: 0);

            migrationBuilder.AddColumn<DateTime>(
                name: "RsvpRejectDate",
                table: "Activities",
                type: "TEXT",
                nullable: true);

            migrationBuilder.AddColumn<int>(
                name: "RsvpStatus",
                table: "Activities",
                type: "INTEGER",
                nullable: false,
                defaultValue: 0);
        }

        /// <summary>
        /// Rolling back discards any RSVP data stored in these four columns.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "RsvpAcceptDate",
                table: "Activities");

            migrationBuilder.DropColumn(
                name: "RsvpMode",
                table: "Activities");

            migrationBuilder.DropColumn(
                name: "RsvpRejectDate",
                table: "Activities");

            migrationBuilder.DropColumn(
                name: "RsvpStatus",
                table: "Activities");
        }
    }
}
