/*
 * Adds a RequiredDocuments table to the SQLite schema. Each row can optionally point at a guest
 * through a nullable GuestId. Up builds the table, its key, a foreign key to Guests and an index
 * on GuestId, and Down undoes this by dropping the table. This partial class pairs with the
 * designer half, which carries the migration id and the target model.
 */
using System;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

namespace SOLVORO.Mobile.Data.Migrations
{
    public partial class AddRequiredDocuments : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.CreateTable(
                name: "RequiredDocuments",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    CreatedDate = table.Column<DateTime>(nullable: false),
                    Culture = table.Column<string>(nullable: true),
                    LastUpdatedDate = table.Column<DateTime>(nullable: false),
                    ExternalReference = table.Column<string>(nullable: true),
                    EventUserId = table.Column<int>(nullable: false),
                    IsPolicyAccepted = table.Column<bool>(nullable: false),
                    Type = table.Column<int>(nullable: false),
                    IsRequired = table.Column<bool>(nullable: false),
                    Name = table.Column<string>(maxLength: 50, nullable: true),
                    SampleDocumentUri = table.Column<string>(nullable: true),
                    Rationale = table.Column<string>(nullable: true),
                    UploadedFileUri = table.Column<string>(maxLength: 500, nullable: true),
                    UploadDate = table.Column<DateTime>(nullable: true),
                    GuestId = table.Column<int>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_RequiredDocuments", x => x.Id);
                    // With Restrict, deleting a Guest row that documents still point at is refused
                    // rather than cascaded. A null GuestId is allowed because the column is
                    // nullable.
                    table.ForeignKey(
                        name: "FK_RequiredDocuments_Guests_GuestId",
                        column: x => x.GuestId,
                        principalTable: "Guests",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                });

            // This index matches the HasIndex on GuestId in the target model, so listing a guest's
            // documents need not scan the whole table.
            migrationBuilder.CreateIndex(
                name: "IX_RequiredDocuments_GuestId",
                table: "RequiredDocuments",
                column: "GuestId");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table also removes its index and foreign key, so no separate drops are
            // needed.
            migrationBuilder.DropTable(
                name: "RequiredDocuments");
        }
    }
}
