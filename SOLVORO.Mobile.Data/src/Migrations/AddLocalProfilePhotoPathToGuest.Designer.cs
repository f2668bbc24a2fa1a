using SOLVORO.Mobile.Data;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace SOLVORO.Mobile.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20240530134941_AddLocalProfilePhotoPathToGuest")]
    partial class AddLocalProfilePhotoPathToGuest
    {
    }
}
