using Microsoft.EntityFrameworkCore.Infrastructure;
using SOLVORO.Mobile.Data;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace SOLVORO.Mobile.Data.Migrations
{
    public partial class AddLinkTextAndUriToSurveyQuestion : Migration
    {
    }
}
