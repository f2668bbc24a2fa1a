#nullable disable

namespace SOLVORO.Mobile.Data.Migrations
{
    public partial class AddDescriptionToSurvey : Microsoft.EntityFrameworkCore.Migrations.Migration
    {
    }
}
