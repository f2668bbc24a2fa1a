using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace SOLVORO.Mobile.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20231114114156_AddGuestIdToTickets")]
    public partial class AddGuestIdToTickets : Migration
    {
    }
}
