/*
 * Adds three nullable grouping and ordering columns to the Contact table for AppDbContext on
 * upgrade, and removes them on downgrade.
 */
namespace SOLVORO.Mobile.Data.Migrations;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

[DbContext(typeof(AppDbContext))]
[Migration("20240116125905_AddContactGroupToContact")]
public partial class AddContactGroupToContact : Migration
{
    /// <summary>
    /// Every new column is nullable, so existing Contact rows stay valid and read null until values
    /// are written.
    /// </summary>
    protected override void Up(MigrationBuilder migrationBuilder) {
        migrationBuilder.AddColumn<string>(
            name: "ContactGroup",
            table: "Contact",
            type: "TEXT",
            nullable: true);

        migrationBuilder.AddColumn<int>(
            name: "ContactGroupOrder",
            table: "Contact",
            type: "INTEGER",
            nullable: true);

        // Like ContactGroupOrder, this is an integer column that starts empty for existing
        // contacts.
        migrationBuilder.AddColumn<int>(
            name: "ContactOrder",
            table: "Contact",
            type: "INTEGER",
            nullable: true);
    }

    /// <summary>
    /// Reverses Up by dropping the same three columns, which discards any stored group names and
    /// order values.
    /// </summary>
    protected override void Down(MigrationBuilder migrationBuilder) {
        migrationBuilder.DropColumn(
            name: "ContactGroup",
            table: "Contact");

        migrationBuilder.DropColumn(
            name: "ContactGroupOrder",
            table: "Contact");

        migrationBuilder.DropColumn(
            name: "ContactOrder",
            table: "Contact");
    }
}
