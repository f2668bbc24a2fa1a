/*
 * Declares an Entity Framework Core migration tied to AppDbContext, with its migration id given by
 * attributes on a partial class.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace SOLVORO.Mobile.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20181016073251_Initial")]
    public partial class Initial : Migration
    {
        /// <summary>
        /// Takes no arguments and sets no state.
        /// </summary>
        public Initial()
        {
        }
    }
}
