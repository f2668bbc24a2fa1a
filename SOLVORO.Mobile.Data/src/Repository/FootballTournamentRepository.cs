/*
 * Returns every football tournament owned by the repository's event user with the whole tournament
 * graph loaded in one query: teams, stages, matches with their teams, lineups, stadium, group and
 * stage, and groups with standings and each standing's home, away, overall and team data.
 */
using SOLVORO.Mobile.Data.Entity;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace SOLVORO.Mobile.Data.Repository;

public class FootballTournamentRepository : BaseRepository<FootballTournament>
{
    public FootballTournamentRepository(AppDbContext context, int eventUserId) : base(context, eventUserId)
    {
    }

    public Task<List<FootballTournament>> GetAllAsync()
    {
        // Each ThenInclude branch off Matches or Groups needs its own Include of that collection
        // to start from; EF Core merges the repeated Includes, so each navigation is loaded once.
        // A user with no tournaments gets an empty list.
        return _dbSet
            .Where(a => a.EventUserId == _eventUserId)
                .Include(a => a.Teams)
                    .Include(a => a.Matches)
                        .ThenInclude(m => m.Lineups)
                        .Include(a => a.Matches)
                        .ThenInclude(m => m.HomeTeam)
                        .Include(a => a.Matches)
                        .ThenInclude(m => m.VisitorTeam)
                        .Include(a => a.Matches)
                        .ThenInclude(a => a.Stadium)
                        .Include(a => a.Matches)
                        .ThenInclude(a => a.Group)
                        .Include(a => a.Matches)
                        .ThenInclude(a => a.Stage)
                .Include(a => a.Stages)
                .Include(a => a.Groups)
                    .ThenInclude(a => a.Standings)
                        .ThenInclude(a => a.Home)
                .Include(a => a.Groups)
                    .ThenInclude(a => a.Standings)
                        .ThenInclude(a => a.Away)
                    .Include(a => a.Groups)
                    .ThenInclude(a => a.Standings)
                        .ThenInclude(a => a.Overall)   
                .Include(a => a.Groups)
                    .ThenInclude(a => a.Standings)
                        .ThenInclude(a => a.Team)
            
            .ToListAsync();
    }
}
