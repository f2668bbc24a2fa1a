/*
 * An Entity Framework Core migration that adds a nullable integer EventPolicyId column to the
 * Surveys table and indexes it. Down undoes this by dropping the index before the column.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace SOLVORO.Mobile.Data.Migrations
{
[DbContext(typeof(AppDbContext))]
[Migration("20240419142319_AddEventPolicyToSurvey")]
public partial class AddEventPolicyToSurvey : Migration
{
protected override void Up(MigrationBuilder migrationBuilder)
{
// Nullable, so existing Survey rows get null and need no default value.
migrationBuilder.AddColumn<int>(
name: "EventPolicyId",
table: "Surveys",
type: "INTEGER",
nullable: true);

            // Created after AddColumn because the index refers to the new column.
            migrationBuilder.CreateIndex(
                name: "IX_Surveys_EventPolicyId",
                table: "Surveys",
                column: "EventPolicyId");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropForeignKey(
                name: "FK_Surveys_Policies_EventPolicyId",
                table: "Surveys");

            // Dropped before the column, which cannot be removed while an index still references
            // it.
            migrationBuilder.DropIndex(
                name: "IX_Surveys_EventPolicyId",
                table: "Surveys");

            migrationBuilder.DropColumn(
                name: "EventPolicyId",
                table: "Surveys");
        }
}
}
