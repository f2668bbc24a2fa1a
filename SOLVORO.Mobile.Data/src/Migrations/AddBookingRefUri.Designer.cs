using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using SOLVORO.Mobile.Data;

namespace SOLVORO.Mobile.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20240205133547_AddBookingRefUri")]
    public partial class AddBookingRefUri : Migration
    {
        /// <summary>
        /// EF Core creates migrations through a public parameterless constructor, so this must
        /// stay.
        /// </summary>
        public AddBookingRefUri()
        {
        }
    }
}
