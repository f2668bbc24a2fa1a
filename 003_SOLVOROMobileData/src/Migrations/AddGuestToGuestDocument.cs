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
    }
}
