using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using SOLVORO.Mobile.Data;
#nullable disable

namespace SOLVORO.Mobile.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20220511140435_NewLocationScheme")]
    public partial class NewLocationScheme : Migration
    {
    }
}
