/*
 * Maps each survey question's type to one of five templates, which are set on the selector's
 * properties. A property left unset makes its questions get a null template.
 */
using SOLVORO.Mobile.Core.ViewModels.Surveys;
using SOLVORO.Mobile.Data.Entity;
using Xamarin.Forms;

namespace SOLVORO.Mobile.Core.DataTemplates
{
    /// <summary>
    /// Picks a survey question's cell by the question's type.
    /// </summary>
    public class QuestionOptionTemplateSelector : DataTemplateSelector
    {
        public DataTemplate StarRatingTemplate { get; set; }

        public DataTemplate MultipleChoiceTemplate { get; set; }

        public DataTemplate SingleChoiceTemplate { get; set; }

        public DataTemplate FreeTextTemplate { get; set; }

        public DataTemplate NetPromoterTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // Each item must be a SurveyQuestionViewModel, or the cast throws.
            switch (((SurveyQuestionViewModel)item).Type)
            {
                case SurveyQuestionType.MultipleChoice:
                    return MultipleChoiceTemplate;
                case SurveyQuestionType.SingleChoice:
                    return SingleChoiceTemplate;
                case SurveyQuestionType.StarRating:
                    return StarRatingTemplate;
                case SurveyQuestionType.NetPromoter:
                    return NetPromoterTemplate;
                // Free text and any type not listed above share this template.
                default:
                    return FreeTextTemplate;
            }
        }
    }
}
