using Microsoft.EntityFrameworkCore.Migrations;

namespace SOLVORO.Mobile.Data.Migrations
{
    public partial class AddSurveryStarRating : Migration
    {
        /// <summary>
        /// Reverts this migration by dropping the answer and response tables; their stored rows are
        /// lost.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable("SurveyQuestionAnswer");
            migrationBuilder.DropTable("SurveyQuestionResponses");
        }
    }
}
