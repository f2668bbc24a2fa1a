/*
 * Creates the TabItems table. Each row holds an integer Type and an IsHome flag, alongside the
 * created and updated dates, ExternalReference, Culture, EventUserId and IsPolicyAccepted columns.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace SOLVORO.Mobile.Data.Migrations
{
    /// <inheritdoc />
    public partial class AddTabItemToDatabase : Migration
    {
        /// <summary>
        /// Creates the tab items; IsVisible comes next and IsHome is removed later.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // System.DateTime is written out in full because this file has no using System.
            migrationBuilder.CreateTable(
                name: "TabItems",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    Type = table.Column<int>(type: "INTEGER", nullable: false),
                    IsHome = table.Column<bool>(type: "INTEGER", nullable: false),
                    CreatedDate = table.Column<System.DateTime>(type: "TEXT", nullable: false),
                    ExternalReference = table.Column<string>(type: "TEXT", nullable: true),
                    LastUpdatedDate = table.Column<System.DateTime>(type: "TEXT", nullable: false),
                    Culture = table.Column<string>(type: "TEXT", nullable: true),
                    EventUserId = table.Column<int>(type: "INTEGER", nullable: false),
                    IsPolicyAccepted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    // Id is the only key. No foreign key ties EventUserId to another table, and
                    // nothing here makes Type unique, so two rows may share the same Type.
                    table.PrimaryKey("PK_TabItems", x => x.Id);
                });
        }
    }
}
