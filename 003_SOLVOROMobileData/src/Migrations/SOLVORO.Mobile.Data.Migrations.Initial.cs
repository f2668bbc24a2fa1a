using SOLVORO.Mobile.Data;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Migrations;

namespace SOLVORO.Mobile.Data.Migrations
{
    public partial class Initial : Migration
    {
        /// <summary>
        /// Reverts this migration by dropping every table it created. Tables are dropped children
        /// first, so no table is removed while another table still holds a foreign key pointing at
        /// it.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable("AccommodationArrangement");
            migrationBuilder.DropTable("ActivityGuestListItem");
            migrationBuilder.DropTable("Contact");
            migrationBuilder.DropTable("CurrencyRates");
            migrationBuilder.DropTable("CustomContentSection");
            migrationBuilder.DropTable("EventUsers");
            migrationBuilder.DropTable("FAQs");
            migrationBuilder.DropTable("FootballMatchEvent");
            migrationBuilder.DropTable("FootballMatchLineup");
            migrationBuilder.DropTable("FootballTeamStanding");
            migrationBuilder.DropTable("GuestTypes");
            migrationBuilder.DropTable("Locations");
            migrationBuilder.DropTable("MenuItems");
            migrationBuilder.DropTable("Messages");
            migrationBuilder.DropTable("Phrases");
            migrationBuilder.DropTable("Policies");
            migrationBuilder.DropTable("SocialFeedItems");
            migrationBuilder.DropTable("TicketApproval");
            migrationBuilder.DropTable("Tickets");
            migrationBuilder.DropTable("TravelArrangement");
            // From here on come the tables the earlier ones referenced. They are safe to drop only
            // after those dependents are gone.
            migrationBuilder.DropTable("ActivityGuestLists");
            migrationBuilder.DropTable("ContactList");
            migrationBuilder.DropTable("CustomContents");
            migrationBuilder.DropTable("FootballMatches");
            migrationBuilder.DropTable("MatchRecord");
            migrationBuilder.DropTable("TicketOwner");
            migrationBuilder.DropTable("Activities");
            migrationBuilder.DropTable("FootballGroups");
            migrationBuilder.DropTable("FootballTeams");
            migrationBuilder.DropTable("FootballStadium");
            migrationBuilder.DropTable("FootballStandings");
            // Guests and FootballTournaments go last, after every table that could depend on them.
            // Moving them earlier can make the drop fail when SQLite enforces foreign keys.
            migrationBuilder.DropTable("Guests");
            migrationBuilder.DropTable("FootballTournaments");
        }
    }
}
