using SOLVORO.Mobile.Data;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace SOLVORO.Mobile.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20200428110324_AddTravelRequirements")]
    public partial class AddTravelRequirements : Migration
    {
        /// <summary>
        /// The Migration attribute's identifier sets apply order; the partial class's Up/Down hold
        /// the schema steps.
        /// </summary>
        public AddTravelRequirements()
        {
        }
    }
}
