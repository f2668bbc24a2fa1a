using AutoMapper;
using SOLVORO.Mobile.Core.DataServices.DTO;
using SOLVORO.Mobile.Core.Helpers;
using SOLVORO.Mobile.Data.Entity;

namespace SOLVORO.Mobile.Core.MappingProfile
{
    public class ContactProfile : Profile
    {
        public ContactProfile()
        {
            // The contacts are saved with their list, so they take the list's event user here.
            CreateMap<ContactDTO, Contact>()
                .ForMember(d => d.EventUserId, opt => opt.MapFrom(s => Settings.LocalEventUserId));
        }
    }
}
