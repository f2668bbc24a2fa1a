/*
 * Stores and reads notes only in the local database, through a repository bound to App.Database
 * and to the LocalEventUserId value read at construction; no server calls are made.
 */
using SOLVORO.Mobile.Core.DataServices.Interfaces;
using SOLVORO.Mobile.Core.Helpers;
using SOLVORO.Mobile.Data;
using SOLVORO.Mobile.Data.Entity;
using SOLVORO.Mobile.Data.Repository;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SOLVORO.Mobile.Core.DataServices
{
    public class NoteService : INoteService
    {
        private readonly NoteRepository _repository;

        public NoteService()
        {
            _repository = new NoteRepository(App.Database, Settings.LocalEventUserId);
        }

        public async Task CreateNote(Data.Entity.Note note)
        {
            await _repository.SaveAsync(note);
        }

        public async Task<IList<Note>> GetAll()
        {
            return await _repository.GetAllAsync();
        }

        public async Task<Note> GetById(int messageId)
        {
            var fromDevice = await _repository.GetByIdAsync(messageId);
            return fromDevice;
        }

        /// <summary>
        /// With an id, that note is deleted outright, and an unknown id does nothing. Without an
        /// id, every note from GetAllAsync is kept but stamped with DeleteDate and saved.
        /// </summary>
        public async Task ClearNotes(int? id)
        {
            if (id != null)
            {
                //Delete the record
                var fromDevice = await _repository.GetByIdAsync(id.Value);
                if (fromDevice != null) await _repository.DeleteAsync(fromDevice);
            }
            else
            {
                var notes = await _repository.GetAllAsync();
                foreach (var m in notes)
                {
                    m.DeleteDate = DateTime.UtcNow;
                    await _repository.SaveAsync(m);
                }
            }
        }
    }
}
