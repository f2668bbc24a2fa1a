/*
 * Defines an Entity Framework Core migration that creates the GuestDocument table in Up and
 * removes it in Down. The DbContext attribute ties it to AppDbContext, and the Migration
 * attribute's id sets where it falls in that context's migration sequence.
 */
using Microsoft.EntityFrameworkCore.Migrations;

namespace SOLVORO.Mobile.Data.Migrations

{

    [Microsoft.EntityFrameworkCore.Infrastructure.DbContext(typeof(AppDbContext))]
    [Microsoft.EntityFrameworkCore.Migrations.Migration("20230616100000_AddGuestDocuments")]
    public partial class AddGuestDocuments : Migration
    {
        /// <summary>
        /// Creates the guest documents table; later migrations add the file, wallet, seat and
        /// guest columns.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // SQLite has no native bool or DateTime types, so booleans are stored as INTEGER (0 or
            // 1) and dates as TEXT. The maxLength values are part of the EF model; SQLite itself
            // does not enforce TEXT lengths. EventUserId is a plain integer column, with no
            // foreign key declared in this table.
            migrationBuilder.CreateTable(
                name: "GuestDocument",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    Filename = table.Column<string>(type: "TEXT", maxLength: 500, nullable: true),
                    UploadedFileUri = table.Column<string>(type: "TEXT", maxLength: 500, nullable: true),
                    MimeType = table.Column<string>(type: "TEXT", maxLength: 50, nullable: true),
                    GroupName = table.Column<string>(type: "TEXT", nullable: true),
                    SourceFileName = table.Column<string>(type: "TEXT", nullable: true),
                    FileSize = table.Column<int>(type: "INTEGER", nullable: false),
                    IsVisibleByGuest = table.Column<bool>(type: "INTEGER", nullable: false),
                    DocumentType = table.Column<int>(type: "INTEGER", nullable: false),
                    BarcodeData = table.Column<string>(type: "TEXT", nullable: true),
                    BarcodeFormat = table.Column<string>(type: "TEXT", nullable: true),
                    CreatedDate = table.Column<System.DateTime>(type: "TEXT", nullable: false),
                    ExternalReference = table.Column<string>(type: "TEXT", nullable: true),
                    LastUpdatedDate = table.Column<System.DateTime>(type: "TEXT", nullable: false),
                    Culture = table.Column<string>(type: "TEXT", nullable: true),
                    EventUserId = table.Column<int>(type: "INTEGER", nullable: false),
                    IsPolicyAccepted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    // A single-column integer primary key is what lets the Sqlite:Autoincrement
                    // annotation on Id take effect, so new rows get increasing ids without the
                    // caller supplying one.
                    table.PrimaryKey("PK_GuestDocument", x => x.Id);
                });
        }

        /// <summary>
        /// Rolling back this migration deletes every stored guest document row, not just the table
        /// schema.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The name must match the one created in Up exactly.
            migrationBuilder.DropTable(
                name: "GuestDocument");
        }
    }
}
