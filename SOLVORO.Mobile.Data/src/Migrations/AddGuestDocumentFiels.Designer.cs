using SOLVORO.Mobile.Data;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
namespace SOLVORO.Mobile.Data.Migrations;

[DbContext(typeof(AppDbContext))]
[Migration("20230623122741_AddGuestDocumentFiels")]
public partial class AddGuestDocumentFiels : Migration
{
}
