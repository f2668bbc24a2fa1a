/*
 * Repository for CurrencyRate entities that relies entirely on the base class's scoped reads and
 * saves.
 */
using SOLVORO.Mobile.Data.Entity;

namespace SOLVORO.Mobile.Data.Repository
{
    public class CurrencyRepository : BaseRepository<CurrencyRate>
    {
        public CurrencyRepository(AppDbContext context, int eventUserId) : base(context,eventUserId)
        {
        }
    }
}
