#pragma warning disable CS1591

using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace SOLVORO.Mobile.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20220617090157_AddGuestCoupons")]
    public partial class AddGuestCoupons : Migration
    {
        /// <summary>
        /// EF Core creates migrations through a public parameterless constructor, so this must stay
        /// accessible.
        /// </summary>
        public AddGuestCoupons()
        {
        }
    }
}
