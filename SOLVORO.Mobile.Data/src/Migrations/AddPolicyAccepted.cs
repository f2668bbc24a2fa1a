/*
 * Adds a required boolean column named IsPolicyAccepted to 34 tables in the AppDbContext database,
 * and removes it again on rollback. Up makes one AddColumn call per table, and Down makes one
 * DropColumn call per table for the same 34 names, in the same reverse-alphabetical order. The
 * class is partial. Its other part binds it to AppDbContext and records the model that exists
 * after Up, in which every one of the 34 entities carries IsPolicyAccepted as a bool. EF Core runs
 * Up when the database moves forward past this migration and Down when it moves back below it.
 */
using Microsoft.EntityFrameworkCore.Migrations;

namespace SOLVORO.Mobile.Data.Migrations
{
    public partial class AddPolicyAccepted : Migration
    {
        /// <summary>
        /// Each call alters one table only, and none of them creates a key, index or foreign key on
        /// the new column. The calls therefore do not depend on each other, and their order can
        /// change without effect.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Setting nullable to false together with defaultValue false is what lets rows already
            // in the table receive a value when the column appears. Without a default, a
            // non-nullable column would have nothing to put in those rows. For example, a
            // TravelArrangement table holding 3 rows before Up holds the same 3 rows afterwards,
            // each with IsPolicyAccepted false.
            migrationBuilder.AddColumn<bool>(
                name: "IsPolicyAccepted",
                table: "TravelArrangement",
                nullable: false,
                defaultValue: false);

            // Table names here are the ToTable names from the model, not the entity names. The
            // Ticket entity is stored in Tickets.
            migrationBuilder.AddColumn<bool>(
                name: "IsPolicyAccepted",
                table: "Tickets",
                nullable: false,
                defaultValue: false);

            // TicketOwner already has a separate IsTermsAccepted bool in the model. That column is
            // left untouched, and the two flags are stored independently.
            migrationBuilder.AddColumn<bool>(
                name: "IsPolicyAccepted",
                table: "TicketOwner",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<bool>(
                name: "IsPolicyAccepted",
                table: "TicketApproval",
                nullable: false,
                defaultValue: false);

            // SocialFeedItems is the table of the SocialFeedContent entity.
            migrationBuilder.AddColumn<bool>(
                name: "IsPolicyAccepted",
                table: "SocialFeedItems",
                nullable: false,
                defaultValue: false);

            // Policies is the table of the EventPolicy entity, so policy rows themselves also gain
            // the flag.
            migrationBuilder.AddColumn<bool>(
                name: "IsPolicyAccepted",
                table: "Policies",
                nullable: false,
                defaultValue: false);

            // Phrases is the table of the TranslatedPhrase entity.
            migrationBuilder.AddColumn<bool>(
                name: "IsPolicyAccepted",
                table: "Phrases",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<bool>(
                name: "IsPolicyAccepted",
                table: "Notes",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<bool>(
                name: "IsPolicyAccepted",
                table: "Messages",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<bool>(
                name: "IsPolicyAccepted",
                table: "MenuItems",
                nullable: false,
                defaultValue: false);

            // MatchRecord rows are referenced up to three times per standing (as Home, Away and
            // Overall), but each row still gets a single flag.
            migrationBuilder.AddColumn<bool>(
                name: "IsPolicyAccepted",
                table: "MatchRecord",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<bool>(
                name: "IsPolicyAccepted",
                table: "Locations",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<bool>(
                name: "IsPolicyAccepted",
                table: "GuestTypes",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<bool>(
                name: "IsPolicyAccepted",
                table: "Guests",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<bool>(
                name: "IsPolicyAccepted",
                table: "FootballTournaments",
                nullable: false,
                defaultValue: false);

            // FootballTeamStanding is a separate table from FootballStandings further down. Both
            // receive the column.
            migrationBuilder.AddColumn<bool>(
                name: "IsPolicyAccepted",
                table: "FootballTeamStanding",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<bool>(
                name: "IsPolicyAccepted",
                table: "FootballTeams",
                nullable: false,
                defaultValue: false);

            // FootballStandings is the table of the FootballStage entity, not of
            // FootballTeamStanding.
            migrationBuilder.AddColumn<bool>(
                name: "IsPolicyAccepted",
                table: "FootballStandings",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<bool>(
                name: "IsPolicyAccepted",
                table: "FootballStadium",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<bool>(
                name: "IsPolicyAccepted",
                table: "FootballMatchLineup",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<bool>(
                name: "IsPolicyAccepted",
                table: "FootballMatchEvent",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<bool>(
                name: "IsPolicyAccepted",
                table: "FootballMatches",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<bool>(
                name: "IsPolicyAccepted",
                table: "FootballGroups",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<bool>(
                name: "IsPolicyAccepted",
                table: "FAQs",
                nullable: false,
                defaultValue: false);

            // EventUsers gets the column like the other tables. Its EventUserId column is a plain
            // int in the model, with no relationship tied to it, so nothing links this flag to the
            // ones on other tables.
            migrationBuilder.AddColumn<bool>(
                name: "IsPolicyAccepted",
                table: "EventUsers",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<bool>(
                name: "IsPolicyAccepted",
                table: "CustomContentSection",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<bool>(
                name: "IsPolicyAccepted",
                table: "CustomContents",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<bool>(
                name: "IsPolicyAccepted",
                table: "CurrencyRates",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<bool>(
                name: "IsPolicyAccepted",
                table: "ContactList",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<bool>(
                name: "IsPolicyAccepted",
                table: "Contact",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<bool>(
                name: "IsPolicyAccepted",
                table: "ActivityGuestLists",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<bool>(
                name: "IsPolicyAccepted",
                table: "ActivityGuestListItem",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<bool>(
                name: "IsPolicyAccepted",
                table: "Activities",
                nullable: false,
                defaultValue: false);

            // This is the last of the 34 additions. Down removes the column from exactly these
            // tables, so any table added to this list needs a matching DropColumn there.
            migrationBuilder.AddColumn<bool>(
                name: "IsPolicyAccepted",
                table: "AccommodationArrangement",
                nullable: false,
                defaultValue: false);
        }

        /// <summary>
        /// Reverses Up by dropping the column from the same 34 tables. The stored flag values are
        /// discarded. Running Up again afterwards sets every row back to false rather than
        /// restoring what was there.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Each table name must match its AddColumn counterpart character for character. If a
            // name were missing or misspelled here, that table would keep the column after a
            // rollback.
            migrationBuilder.DropColumn(
                name: "IsPolicyAccepted",
                table: "TravelArrangement");

            migrationBuilder.DropColumn(
                name: "IsPolicyAccepted",
                table: "Tickets");

            migrationBuilder.DropColumn(
                name: "IsPolicyAccepted",
                table: "TicketOwner");

            migrationBuilder.DropColumn(
                name: "IsPolicyAccepted",
                table: "TicketApproval");

            migrationBuilder.DropColumn(
                name: "IsPolicyAccepted",
                table: "SocialFeedItems");

            // Policies, the EventPolicy table, loses its flag like every other table. No other
            // table's data depends on it.
            migrationBuilder.DropColumn(
                name: "IsPolicyAccepted",
                table: "Policies");

            migrationBuilder.DropColumn(
                name: "IsPolicyAccepted",
                table: "Phrases");

            migrationBuilder.DropColumn(
                name: "IsPolicyAccepted",
                table: "Notes");

            migrationBuilder.DropColumn(
                name: "IsPolicyAccepted",
                table: "Messages");

            migrationBuilder.DropColumn(
                name: "IsPolicyAccepted",
                table: "MenuItems");

            migrationBuilder.DropColumn(
                name: "IsPolicyAccepted",
                table: "MatchRecord");

            migrationBuilder.DropColumn(
                name: "IsPolicyAccepted",
                table: "Locations");

            migrationBuilder.DropColumn(
                name: "IsPolicyAccepted",
                table: "GuestTypes");

            migrationBuilder.DropColumn(
                name: "IsPolicyAccepted",
                table: "Guests");

            migrationBuilder.DropColumn(
                name: "IsPolicyAccepted",
                table: "FootballTournaments");

            migrationBuilder.DropColumn(
                name: "IsPolicyAccepted",
                table: "FootballTeamStanding");

            migrationBuilder.DropColumn(
                name: "IsPolicyAccepted",
                table: "FootballTeams");

            // FootballStandings here again means the FootballStage table, matching the addition in
            // Up.
            migrationBuilder.DropColumn(
                name: "IsPolicyAccepted",
                table: "FootballStandings");

            migrationBuilder.DropColumn(
                name: "IsPolicyAccepted",
                table: "FootballStadium");

            migrationBuilder.DropColumn(
                name: "IsPolicyAccepted",
                table: "FootballMatchLineup");

            migrationBuilder.DropColumn(
                name: "IsPolicyAccepted",
                table: "FootballMatchEvent");

            migrationBuilder.DropColumn(
                name: "IsPolicyAccepted",
                table: "FootballMatches");

            migrationBuilder.DropColumn(
                name: "IsPolicyAccepted",
                table: "FootballGroups");

            migrationBuilder.DropColumn(
                name: "IsPolicyAccepted",
                table: "FAQs");

            migrationBuilder.DropColumn(
                name: "IsPolicyAccepted",
                table: "EventUsers");

            migrationBuilder.DropColumn(
                name: "IsPolicyAccepted",
                table: "CustomContentSection");

            migrationBuilder.DropColumn(
                name: "IsPolicyAccepted",
                table: "CustomContents");

            migrationBuilder.DropColumn(
                name: "IsPolicyAccepted",
                table: "CurrencyRates");

            migrationBuilder.DropColumn(
                name: "IsPolicyAccepted",
                table: "ContactList");

            migrationBuilder.DropColumn(
                name: "IsPolicyAccepted",
                table: "Contact");

            migrationBuilder.DropColumn(
                name: "IsPolicyAccepted",
                table: "ActivityGuestLists");

            migrationBuilder.DropColumn(
                name: "IsPolicyAccepted",
                table: "ActivityGuestListItem");

            migrationBuilder.DropColumn(
                name: "IsPolicyAccepted",
                table: "Activities");

            // This is the final drop, mirroring the final AddColumn in Up. After it runs, none of
            // the 34 tables has an IsPolicyAccepted column.
            migrationBuilder.DropColumn(
                name: "IsPolicyAccepted",
                table: "AccommodationArrangement");
        }
    }
}
