/*
 * Adds a nullable CompleteDate date-time column to the Surveys table when applied, and removes it
 * when reverted.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;

namespace SOLVORO.Mobile.Data.Migrations
{
    public partial class AddSurveyCompleteDate : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable, so rows that already exist have no CompleteDate: not yet completed.
            migrationBuilder.AddColumn<DateTime>(
                name: "CompleteDate",
                table: "Surveys",
                nullable: true);
        }

        /// <summary>
        /// Reverses Up, so dropping the column discards every completion date already stored in it.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "CompleteDate",
                table: "Surveys");
        }
    }
}
