using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace SOLVORO.Mobile.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20231115082854_AddBarcodeAndWalletPropertiesToTicket")]
    public partial class AddBarcodeAndWalletPropertiesToTicket : Migration
    {
    }
}
