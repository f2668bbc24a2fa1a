/*
 * Gives guest documents the inherited base repository behaviour, adding no queries of its own.
 */
using SOLVORO.Mobile.Data.Entity;
using Microsoft.EntityFrameworkCore;

namespace SOLVORO.Mobile.Data.Repository;

public class GuestDocumentRepository : BaseRepository<GuestDocument>
{
    public GuestDocumentRepository(AppDbContext context, int eventUserId) : base(context, eventUserId)
    {
    }
}
