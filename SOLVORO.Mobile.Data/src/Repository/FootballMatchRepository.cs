/*
 * Fetches one football match by key or by external reference, eagerly loading its stadium and both
 * teams; either lookup yields null when no row matches.
 */
using SOLVORO.Mobile.Data.Entity;
using Microsoft.EntityFrameworkCore;
using System.Threading.Tasks;

namespace SOLVORO.Mobile.Data.Repository;

public class FootballMatchRepository : BaseRepository<FootballMatch>
{
    public FootballMatchRepository(AppDbContext context, int eventUserId) : base(context, eventUserId)
    {
    }

    public Task<FootballMatch> GetByIdAsync(int id)
    {
        return _dbSet
            .Include(a => a.Stadium)                
            .Include(a => a.HomeTeam)
                 .Include(a => a.VisitorTeam)
            .Include(a => a.Lineups)
                .Include(a => a.Events)        
            .FirstOrDefaultAsync(a => a.Id == id);
    }

    /// <summary>
    /// Loads the stadium and teams but not Lineups or Events, so this query leaves those
    /// collections unloaded, unlike GetByIdAsync.
    /// </summary>
    public Task<FootballMatch> GetByExternalReferenceAsync(string reference)
    {
        return _dbSet
            .Include(a => a.Stadium)
            .Include(a => a.HomeTeam)
            .Include(a => a.VisitorTeam)            
            .FirstOrDefaultAsync(a => a.ExternalReference == reference);
    }
}
