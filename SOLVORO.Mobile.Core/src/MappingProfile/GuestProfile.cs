/*
 * Maps the server's guest data objects to local entities with AutoMapper, reading
 * Settings.LanguageCode at the moment each activity is mapped. The accommodation, special
 * requirement, document and ticket maps copy members by matching names. Activities take their
 * texts through Translate, travel classes become text, and travel requirements get their allowed
 * results from a custom resolver.
 */
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using SOLVORO.Mobile.Core.DataServices.DTO;
using SOLVORO.Mobile.Core.Helpers;
using SOLVORO.Mobile.Data.Entity;

namespace SOLVORO.Mobile.Core.MappingProfile
{
    /// <summary>
    /// Maps the parts of a server guest to local entities. Activity texts use the translation for
    /// the current language, else the first one.
    /// </summary>
    public class GuestProfile : Profile
    {
        public GuestProfile()
        {
            // Translate runs once per text member, so each activity makes seven lookups. With
            // LanguageCode "fr" and translations for "en" and "de", every member comes from the
            // "en" entry because it is first.
            CreateMap<ActivityDTO, Activity>()
                .ForMember(d => d.Name, opt => opt.MapFrom(s => Translate(s.Translations).Name))
                .ForMember(d => d.Description, opt => opt.MapFrom(s => Translate(s.Translations).Description))
                .ForMember(d => d.ImageUrl, opt => opt.MapFrom(s => Translate(s.Translations).ImageUrl))
                .ForMember(d => d.ReminderText, opt => opt.MapFrom(s => Translate(s.Translations).ReminderText))
                .ForMember(d => d.RsvpConfirmationMessage, opt => opt.MapFrom(s => Translate(s.Translations).RsvpConfirmationMessage))
                .ForMember(d => d.Disclaimer, opt => opt.MapFrom(s => Translate(s.Translations).Disclaimer))
                .ForMember(d => d.Clothing, opt => opt.MapFrom(s => Translate(s.Translations).Clothing))
                .ForMember(d => d.Culture, opt => opt.MapFrom(s => Settings.LanguageCode));

            // The class letter is stored as text; YPlus is shown as "Y+".
            CreateMap<TravelArrangementDTO, TravelArrangement>()
                .ForMember(d => d.TravelArrangementClass, opt => opt.MapFrom(s => s.TravelArrangementClass == TravelArrangementClass.YPlus ? "Y+" : s.TravelArrangementClass.ToString()));

            CreateMap<AccommodationArrangementDTO, AccommodationArrangement>();

            CreateMap<SpecialRequirementDTO, SpecialRequirement>();

            CreateMap<GuestDocumentDTO, GuestDocument>();

            CreateMap<TicketDTO, Ticket>();

            CreateMap<EventTravelRequirementDTO, TravelRequirement>()
                .ForMember(d => d.AllowedTravelRequirementResults, opt => opt.MapFrom<AllowedTravelRequirementResultsInverseResolver>());
        }

        private static ActivityTranslationDTO Translate(List<ActivityTranslationDTO> translations)
        {
            // A null or empty list yields a new empty translation, so the mapped texts take
            // whatever its members default to instead of throwing.
            return translations?.FirstOrDefault(a => a.Culture == Settings.LanguageCode) ?? translations?.FirstOrDefault() ?? new ActivityTranslationDTO();
        }
    }
}
