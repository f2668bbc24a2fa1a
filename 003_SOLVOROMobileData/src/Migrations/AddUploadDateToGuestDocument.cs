using SOLVORO.Mobile.Data;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace SOLVORO.Mobile.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20230619072134_AddUploadDateToGuestDocument")]
    public partial class AddUploadDateToGuestDocument : Migration
    {
    }
}
