namespace SOLVORO.Mobile.Data.Migrations
{
    using Microsoft.EntityFrameworkCore;
    using Microsoft.EntityFrameworkCore.Infrastructure;
    using Microsoft.EntityFrameworkCore.Migrations;

    /// <summary>
    /// The add guest to guest document.
    /// </summary>
    [DbContext(typeof(AppDbContext))]
    [Migration("20230703174322_AddGuestToGuestDocument")]
    public partial class AddGuestToGuestDocument : Microsoft.EntityFrameworkCore.Migrations.Migration
    {
        /// <inheritdoc />
        public AddGuestToGuestDocument()
        {
        }

        /// <summary>
        /// Adds the guest a document belongs to. SQLite cannot add a foreign key to an existing
        /// table, so the column is indexed only.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AddColumn<int>(
                name: "GuestId",
                table: "GuestDocument",
                type: "INTEGER",
                nullable: true);

            migrationBuilder.CreateIndex(
                name: "IX_GuestDocument_GuestId",
                table: "GuestDocument",
                column: "GuestId");
        }
    }
}
