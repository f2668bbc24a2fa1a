using SOLVORO.Mobile.Data.Context;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace SOLVORO.Mobile.Data.Migrations;

[DbContext(typeof(AppDbContext))]
[Migration("20240116130703_AddContactGroupRefToContact")]
public partial class AddContactGroupRefToContact : Migration
{
}
