/*
 * Repository for TranslatedPhrase entities; it adds nothing but a constructor that passes its
 * arguments to the base.
 */
using SOLVORO.Mobile.Data.Entity;
using Microsoft.EntityFrameworkCore;

namespace SOLVORO.Mobile.Data.Repository
{
    public class PhraseRepository : BaseRepository<TranslatedPhrase>
    {
        public PhraseRepository(AppDbContext context, int eventUserId) : base(context, eventUserId) { }
    }
}
