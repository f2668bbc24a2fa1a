/*
 * Alters the database schema when applied so that the Relationship column of the InvitedContacts
 * table accepts null values.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace SOLVORO.Mobile.Data.Migrations;

/// <inheritdoc />
[DbContext(typeof(AppDbContext))]
[Migration("20240116125905_AddContactGroupToContact")]
public partial class AddContactGroupToContact : Migration
{
    /// <inheritdoc />
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // The byte value keeps INTEGER storage, while nullable: true lets rows omit a
        // relationship.
        migrationBuilder.AlterColumn<byte>(
            name: "Relationship",
            table: "InvitedContacts",
            type: "INTEGER",
            nullable: true);
    }
}
