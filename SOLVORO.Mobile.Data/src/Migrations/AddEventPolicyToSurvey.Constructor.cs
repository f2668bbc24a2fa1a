/*
 * Gives this Entity Framework Core migration class an empty public parameterless constructor.
 */
namespace SOLVORO.Mobile.Data.Migrations
{
    public partial class AddEventPolicyToSurvey : Microsoft.EntityFrameworkCore.Migrations.Migration
    {
        public AddEventPolicyToSurvey()
        {
        }
    }
}
