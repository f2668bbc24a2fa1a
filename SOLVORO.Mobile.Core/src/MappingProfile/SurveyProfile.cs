/*
 * Registers AutoMapper maps that turn downloaded survey and event policy DTOs into local entities,
 * and survey entities into view models. Each translated text field takes the translation whose
 * Culture equals Settings.LanguageCode. If none matches, it falls back to the first translation in
 * list order. Settings values are read each time a map runs, not when the profile is built, so
 * objects mapped before a language change keep their old texts until they are mapped again.
 */
using AutoMapper;
using SOLVORO.Mobile.Core.DataServices;
using SOLVORO.Mobile.Core.DataServices.DTO;
using SOLVORO.Mobile.Core.Helpers;
using SOLVORO.Mobile.Core.ViewModels.Surveys;
using SOLVORO.Mobile.Data.Entity;
using System.Linq;

namespace SOLVORO.Mobile.Core.MappingProfile
{
    public class SurveyProfile : Profile
    {
        /// <summary>
        /// AutoMapper runs this constructor once while building its configuration; members not
        /// configured here are copied by matching names.
        /// </summary>
        public SurveyProfile()
        {
            // Only active questions are copied, and EventUserId comes from the local setting
            // rather than the DTO. For example, with LanguageCode "fr" and translations en then
            // fr, Name gets the fr text; with en then de, it gets the en text. RecurringSurvey is
            // left unset by this map.
            CreateMap<SurveyDTO, Survey>()
                .ForMember(g => g.Questions, opt => opt.MapFrom(src => src.Questions.Where(a => a.IsActive)))
                .ForMember(dest => dest.EventUserId, opt => opt.MapFrom(src => Settings.LocalEventUserId))
                .ForMember(g => g.Name, opt => opt.MapFrom(src => src.Translations.FirstOrDefault(a => a.Culture == Settings.LanguageCode) != null ? src.Translations.FirstOrDefault(a => a.Culture == Settings.LanguageCode).Name : src.Translations.FirstOrDefault().Name))
                .ForMember(g => g.Description, opt => opt.MapFrom(src => src.Translations.FirstOrDefault(a => a.Culture == Settings.LanguageCode) != null ? src.Translations.FirstOrDefault(a => a.Culture == Settings.LanguageCode).Description : src.Translations.FirstOrDefault().Description))
                .ForMember(g => g.Instructions, opt => opt.MapFrom(src => src.Translations.FirstOrDefault(a => a.Culture == Settings.LanguageCode) != null ? src.Translations.FirstOrDefault(a => a.Culture == Settings.LanguageCode).Instructions : src.Translations.FirstOrDefault().Instructions))
                .ForMember(g => g.ThankYouMessage, opt => opt.MapFrom(src => src.Translations.FirstOrDefault(a => a.Culture == Settings.LanguageCode) != null ? src.Translations.FirstOrDefault(a => a.Culture == Settings.LanguageCode).ThankYouMessage : src.Translations.FirstOrDefault().ThankYouMessage))
                .ForMember(g => g.RecurringSurvey, opt => opt.Ignore());


            // Question, instruction and link texts use the same culture lookup, so questions
            // mapped with a survey get the same language choice as the survey.
            CreateMap<SurveyQuestionDTO, SurveyQuestion>()
                .ForMember(g => g.Question, opt => opt.MapFrom(src => src.Translations.FirstOrDefault(a => a.Culture == Settings.LanguageCode) != null ? src.Translations.FirstOrDefault(a => a.Culture == Settings.LanguageCode).Question : src.Translations.FirstOrDefault().Question))
                .ForMember(g => g.Instruction, opt => opt.MapFrom(src => src.Translations.FirstOrDefault(a => a.Culture == Settings.LanguageCode) != null ? src.Translations.FirstOrDefault(a => a.Culture == Settings.LanguageCode).Instruction : src.Translations.FirstOrDefault().Instruction))
                .ForMember(d => d.LinkText, opt => opt.MapFrom(s => s.Translations.FirstOrDefault(a => a.Culture == Settings.LanguageCode) != null ? s.Translations.FirstOrDefault(a => a.Culture == Settings.LanguageCode).LinkText : s.Translations.FirstOrDefault().LinkText))
                .ForMember(d => d.LinkUri, opt => opt.MapFrom(s => s.Translations.FirstOrDefault(a => a.Culture == Settings.LanguageCode) != null ? s.Translations.FirstOrDefault(a => a.Culture == Settings.LanguageCode).LinkUri : s.Translations.FirstOrDefault().LinkUri));

            // Responses and answers carry no translations and map purely by matching member names.
            CreateMap<SurveyResponseDTO, SurveyResponse>();

            CreateMap<SurveyQuestionAnswerDTO, SurveyQuestionAnswer>();

            // Option answer text uses the same culture choice, with the first translation as the
            // fallback.
            CreateMap<SurveyQuestionOptionDTO, SurveyQuestionOption>()
                .ForMember(g => g.Answer, opt => opt.MapFrom(src => src.Translations.FirstOrDefault(a => a.Culture == Settings.LanguageCode) != null ? src.Translations.FirstOrDefault(a => a.Culture == Settings.LanguageCode).Answer : src.Translations.FirstOrDefault().Answer));

            // This applies when a RecurringSurveyDTO is mapped on its own, since the Survey map
            // above ignores that member.
            CreateMap<RecurringSurveyDTO, RecurringSurvey>();

            // These copy by name; their texts were already localized by the DTO maps above.
            CreateMap<SurveyQuestion, SurveyQuestionViewModel>();
            CreateMap<SurveyQuestionOption, SurveyQuestionOptionViewModel>();

            // Event policy name, text and description use the same culture lookup and
            // first-translation fallback.
            CreateMap<EventPolicyDTO, EventPolicy>()
                .ForMember(d => d.Name, opt => opt.MapFrom(s => s.Translations.FirstOrDefault(a => a.Culture == Settings.LanguageCode) != null ? s.Translations.FirstOrDefault(a => a.Culture == Settings.LanguageCode).Name : s.Translations.FirstOrDefault().Name))
                .ForMember(d => d.Text, opt => opt.MapFrom(s => s.Translations.FirstOrDefault(a => a.Culture == Settings.LanguageCode) != null ? s.Translations.FirstOrDefault(a => a.Culture == Settings.LanguageCode).Text : s.Translations.FirstOrDefault().Text))
                .ForMember(d => d.Description, opt => opt.MapFrom(s => s.Translations.FirstOrDefault(a => a.Culture == Settings.LanguageCode) != null ? s.Translations.FirstOrDefault(a => a.Culture == Settings.LanguageCode).Description : s.Translations.FirstOrDefault().Description));
        }
    }
}
