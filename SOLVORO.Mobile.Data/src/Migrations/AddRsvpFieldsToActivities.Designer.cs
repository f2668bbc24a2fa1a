namespace SOLVORO.Mobile.Data.Migrations;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;

[DbContext(typeof(AppDbContext))]
[Migration("20230717112227_AddRsvpFieldsToActivities")]
public partial class AddRsvpFieldsToActivities : Migration
{
}
