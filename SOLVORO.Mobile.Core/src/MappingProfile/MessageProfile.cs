/*
 * Registers two-way AutoMapper maps from the message view model to the Message entity and to
 * MessageDTO.
 */
using AutoMapper;
using SOLVORO.Mobile.Core.DataServices.DTO;
using SOLVORO.Mobile.Core.ViewModels;
using SOLVORO.Mobile.Data.Entity;

namespace SOLVORO.Mobile.Core.MappingProfile
{
    public class MessageProfile : Profile
    {
        public MessageProfile()
        {
            CreateMap<MessageViewModel, Message>().ReverseMap();
            // The view model's AttachmentUri fills the DTO's AttachmentFileLocationUri. ReverseMap
            // inverts this pairing when mapping a DTO back.
            CreateMap<MessageViewModel, MessageDTO>()
                .ForMember(a => a.AttachmentFileLocationUri, a => a.MapFrom(src => src.AttachmentUri)).ReverseMap();
        }
    }
}
