/*
 * Registers a two-way AutoMapper map between the notes view model and the Note entity, which pairs
 * members by matching names.
 */
using AutoMapper;
using SOLVORO.Mobile.Core.ViewModels.Notes;
using SOLVORO.Mobile.Data.Entity;

namespace SOLVORO.Mobile.Core.MappingProfile
{
    public class NotesProfile : Profile
    {
        public NotesProfile()
        {
            CreateMap<NotesViewModel, Note>().ReverseMap();
        }
    }
}
