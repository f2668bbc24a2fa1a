using System;
using Microsoft.EntityFrameworkCore.Migrations;

namespace SOLVORO.Mobile.Data.Migrations
{
    public partial class AddSurveyCompleteDate : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Non-nullable, so rows that already exist get DateTime.MinValue (year 1) as
            // CompleteDate; readers must treat that value as not yet completed.
            migrationBuilder.AddColumn<DateTime>(
                name: "CompleteDate",
                table: "Surveys",
                nullable: false,
                defaultValue: new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified));
        }

        /// <summary>
        /// Dropping the column discards every stored completion date.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "CompleteDate",
                table: "Surveys");
        }
    }
}
