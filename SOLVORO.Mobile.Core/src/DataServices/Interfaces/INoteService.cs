/*
 * Declares creating, listing and fetching notes; ClearNotes takes a nullable id, so null may be
 * passed.
 */
using SOLVORO.Mobile.Data.Entity;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SOLVORO.Mobile.Core.DataServices.Interfaces
{
    public interface INoteService
    {
        Task CreateNote(Note note);
        Task<IList<Note>> GetAll();
        Task<Note> GetById(int messageId);
        Task ClearNotes(int? id);
    }
}
