/*
 * Adds SQLite tables for surveys, their questions and each question's answer options, linked by
 * required foreign keys that cascade on delete. Up creates each parent table before its child,
 * because a child's foreign key names a table that must already exist. It then indexes the two
 * foreign key columns. Down drops the tables in reverse order, so no table is removed while
 * another still references it.
 */
using SOLVORO.Mobile.Data;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace SOLVORO.Mobile.Data.Migrations
{
    public partial class AddSurveys : Migration
    {
        /// <summary>
        /// Applying this leaves the database matching the target model built in the designer
        /// partial; running Down afterwards returns it to its earlier state.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The Sqlite:Autoincrement annotation lets SQLite assign Id on insert. The first six
            // data columns are the same shared columns found on every other entity in the model.
            migrationBuilder.CreateTable(
                name: "Surveys",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    CreatedDate = table.Column<System.DateTime>(nullable: false),
                    Culture = table.Column<string>(nullable: true),
                    LastUpdatedDate = table.Column<System.DateTime>(nullable: false),
                    ExternalReference = table.Column<string>(nullable: true),
                    EventUserId = table.Column<int>(nullable: false),
                    IsPolicyAccepted = table.Column<bool>(nullable: false),
                    Version = table.Column<int>(nullable: false),
                    AvailableFromDate = table.Column<System.DateTime>(nullable: true),
                    ExpiryDate = table.Column<System.DateTime>(nullable: true),
                    Description = table.Column<string>(nullable: true),
                    Instructions = table.Column<string>(nullable: true),
                    Name = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    // Version is a non-null int here, while AvailableFromDate and ExpiryDate are
                    // nullable, so a survey may have neither bound set.
                    table.PrimaryKey("PK_Surveys", x => x.Id);
                });

            // SurveyId is non-nullable, so every question row must point at an existing survey.
            // TaxonomyTermId is nullable and has no foreign key constraint.
            migrationBuilder.CreateTable(
                name: "SurveyQuestion",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    CreatedDate = table.Column<System.DateTime>(nullable: false),
                    Culture = table.Column<string>(nullable: true),
                    LastUpdatedDate = table.Column<System.DateTime>(nullable: false),
                    ExternalReference = table.Column<string>(nullable: true),
                    EventUserId = table.Column<int>(nullable: false),
                    IsPolicyAccepted = table.Column<bool>(nullable: false),
                    MaximumAnswers = table.Column<int>(nullable: false),
                    TaxonomyTermId = table.Column<int>(nullable: true),
                    QuestionNumber = table.Column<int>(nullable: false),
                    SurveyId = table.Column<int>(nullable: false),
                    Type = table.Column<int>(nullable: false),
                    Question = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_SurveyQuestion", x => x.Id);
                    // Cascade means deleting a survey removes its questions. Through the next
                    // table's cascade, it also removes their options. For example, deleting one
                    // survey with 3 questions of 4 options each removes 1 + 3 + 12 = 16 rows.
                    table.ForeignKey(
                        name: "FK_SurveyQuestion_Surveys_SurveyId",
                        column: x => x.SurveyId,
                        principalTable: "Surveys",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "SurveyQuestionOption",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    CreatedDate = table.Column<System.DateTime>(nullable: false),
                    Culture = table.Column<string>(nullable: true),
                    LastUpdatedDate = table.Column<System.DateTime>(nullable: false),
                    ExternalReference = table.Column<string>(nullable: true),
                    EventUserId = table.Column<int>(nullable: false),
                    IsPolicyAccepted = table.Column<bool>(nullable: false),
                    SurveyQuestionId = table.Column<int>(nullable: false),
                    Answer = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_SurveyQuestionOption", x => x.Id);
                    // The option table must be created after SurveyQuestion, because this
                    // constraint names it as the principal table.
                    table.ForeignKey(
                        name: "FK_SurveyQuestionOption_SurveyQuestion_SurveyQuestionId",
                        column: x => x.SurveyQuestionId,
                        principalTable: "SurveyQuestion",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // This index matches the model's HasIndex on SurveyId. It serves lookups of a survey's
            // questions and the cascade deletes that search by that column.
            migrationBuilder.CreateIndex(
                name: "IX_SurveyQuestion_SurveyId",
                table: "SurveyQuestion",
                column: "SurveyId");

            migrationBuilder.CreateIndex(
                name: "IX_SurveyQuestionOption_SurveyQuestionId",
                table: "SurveyQuestionOption",
                column: "SurveyQuestionId");
        }

        /// <summary>
        /// Drops run in reverse dependency order: options, then questions, then surveys.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Options go first because they reference SurveyQuestion.
            migrationBuilder.DropTable(
                name: "SurveyQuestionOption");

            migrationBuilder.DropTable(
                name: "SurveyQuestion");

            // Surveys is dropped last, once no remaining table references it.
            migrationBuilder.DropTable(
                name: "Surveys");
        }
    }
}
