using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace SOLVORO.Mobile.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20231017104554_AddParentTravelReference")]
    public partial class AddParentTravelReference : Migration
    {
    }
}
