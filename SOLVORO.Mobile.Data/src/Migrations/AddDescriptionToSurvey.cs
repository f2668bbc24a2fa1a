#nullable disable

namespace SOLVORO.Mobile.Data.Migrations
{
    [Microsoft.EntityFrameworkCore.Infrastructure.DbContext(typeof(AppDbContext))]
    [Microsoft.EntityFrameworkCore.Migrations.Migration("20240618160000_AddDescriptionToSurvey")]
    public partial class AddDescriptionToSurvey : Microsoft.EntityFrameworkCore.Migrations.Migration
    {
        /// <summary>
        /// Surveys.Description already exists (AddSurveys creates it), so nothing is added.
        /// </summary>
        protected override void Up(Microsoft.EntityFrameworkCore.Migrations.MigrationBuilder migrationBuilder)
        {
        }
    }
}
