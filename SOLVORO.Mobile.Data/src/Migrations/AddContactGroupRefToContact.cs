using SOLVORO.Mobile.Data.Context;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace SOLVORO.Mobile.Data.Migrations;

[DbContext(typeof(AppDbContext))]
[Migration("20240116130703_AddContactGroupRefToContact")]
public partial class AddContactGroupRefToContact : Migration
{
    /// <inheritdoc />
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // The column is nullable, so existing Contact rows get null.
        migrationBuilder.AddColumn<string>(
            name: "ContactGroupExtRef",
            table: "Contact",
            type: "TEXT",
            nullable: true);
    }
}
