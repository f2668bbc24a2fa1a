/*
 * Adds two SQLite tables for survey answers: SurveyQuestionResponses holds answered-question rows
 * with free text and a star rating, and SurveyQuestionAnswer holds rows linking a response to
 * option and question ids. Up creates the responses table before the table whose foreign key
 * points at it, and Down drops them in reverse order. Both tables carry the same audit columns:
 * created and updated dates, external reference, culture, event user and policy flag.
 */
using Microsoft.EntityFrameworkCore.Migrations;

namespace SOLVORO.Mobile.Data.Migrations
{
    public partial class AddSurveryStarRating : Migration
    {
        /// <summary>
        /// Creates the star-rating responses and the answers that link them to the chosen
        /// options.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // StarRating is a non-null REAL, so a row cannot leave it empty even when only text
            // was given. QuestionId and SurveyResponseId are nullable integers with no foreign key
            // declared here. Dates are stored as TEXT and the boolean as INTEGER because SQLite
            // has no native column types for them.
            migrationBuilder.CreateTable(
                name: "SurveyQuestionResponses",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    Response = table.Column<string>(type: "TEXT", nullable: true),
                    StarRating = table.Column<double>(type: "REAL", nullable: false),
                    QuestionId = table.Column<int>(type: "INTEGER", nullable: true),
                    SurveyResponseId = table.Column<int>(type: "INTEGER", nullable: true),
                    CreatedDate = table.Column<System.DateTime>(type: "TEXT", nullable: false),
                    ExternalReference = table.Column<string>(type: "TEXT", nullable: true),
                    LastUpdatedDate = table.Column<System.DateTime>(type: "TEXT", nullable: false),
                    Culture = table.Column<string>(type: "TEXT", nullable: true),
                    EventUserId = table.Column<int>(type: "INTEGER", nullable: false),
                    IsPolicyAccepted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    // Id is the only key; the Sqlite:Autoincrement annotation makes SQLite hand
                    // out increasing ids that are not reused after rows are deleted.
                    table.PrimaryKey("PK_SurveyQuestionResponses", x => x.Id);
                });

            // Must come after the responses table is created, because a foreign key below names
            // that table as its principal.
            migrationBuilder.CreateTable(
                name: "SurveyQuestionAnswer",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    OptionId = table.Column<int>(type: "INTEGER", nullable: true),
                    QuestionId = table.Column<int>(type: "INTEGER", nullable: true),
                    SurveyQuestionResponseId = table.Column<int>(type: "INTEGER", nullable: true),
                    CreatedDate = table.Column<System.DateTime>(type: "TEXT", nullable: false),
                    ExternalReference = table.Column<string>(type: "TEXT", nullable: true),
                    LastUpdatedDate = table.Column<System.DateTime>(type: "TEXT", nullable: false),
                    Culture = table.Column<string>(type: "TEXT", nullable: true),
                    EventUserId = table.Column<int>(type: "INTEGER", nullable: false),
                    IsPolicyAccepted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_SurveyQuestionAnswer", x => x.Id);
                    table.ForeignKey(
                        name: "FK_SurveyQuestionAnswer_SurveyQuestionOption_QuestionId",
                        column: x => x.QuestionId,
                        principalTable: "SurveyQuestionOption",
                        principalColumn: "Id");
                    // The link is nullable, so an answer can exist without a response, and no
                    // delete action is given, so removing a response does not cascade to its
                    // answers.
                    table.ForeignKey(
                        name: "FK_SurveyQuestionAnswer_SurveyQuestionResponses_SurveyQuestionResponseId",
                        column: x => x.SurveyQuestionResponseId,
                        principalTable: "SurveyQuestionResponses",
                        principalColumn: "Id");
                });

            migrationBuilder.CreateIndex(
                name: "IX_SurveyQuestionAnswer_QuestionId",
                table: "SurveyQuestionAnswer",
                column: "QuestionId");

            // Indexes the link column so fetching the answers of one response does not scan the
            // whole table.
            migrationBuilder.CreateIndex(
                name: "IX_SurveyQuestionAnswer_SurveyQuestionResponseId",
                table: "SurveyQuestionAnswer",
                column: "SurveyQuestionResponseId");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Answers are dropped first because they reference responses; dropping responses first
            // would fail while foreign keys are enforced.
            migrationBuilder.DropTable("SurveyQuestionAnswer");
            migrationBuilder.DropTable("SurveyQuestionResponses");
        }
    }
}
