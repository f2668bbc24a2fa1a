#nullable disable

namespace SOLVORO.Mobile.Data.Migrations
{
    using Microsoft.EntityFrameworkCore.Infrastructure;
    using Microsoft.EntityFrameworkCore.Migrations;

    [DbContext(typeof(AppDbContext))]
    [Migration("20210811112248_AddSurveryStarRating")]
    public partial class AddSurveryStarRating : Migration
    {
    }
}
