using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmHelpers;
using MvvmHelpers.Commands;
using SOLVORO.Mobile.Core.DataServices;
using SOLVORO.Mobile.Core.DataServices.DTO;
using SOLVORO.Mobile.Core.Helpers;
using SOLVORO.Mobile.Data.Entity;
using Xamarin.Essentials;

namespace SOLVORO.Mobile.Core.ViewModels.Surveys
{
    /// <summary>
    /// A survey question as the survey page shows it; mapped from SurveyQuestion by name. The
    /// guest's answer is held by type: the chosen Options, the free-text Response, or the
    /// StarRating (stars or net promoter score).
    /// </summary>
    public class SurveyQuestionViewModel : ObservableObject
    {
        private string _response;
        private double? _starRating;

        public SurveyQuestionViewModel()
        {
            OpenLinkUriInBrowserCommand = new AsyncCommand(OpenLinkUriInBrowserAsync);
        }

        public string ExternalReference { get; set; }

        public SurveyQuestionType Type { get; set; }

        public string Question { get; set; }

        public string Instruction { get; set; }

        public bool IsRequired { get; set; }

        public string LinkUri { get; set; }

        public List<SurveyQuestionOptionViewModel> Options { get; set; } = new List<SurveyQuestionOptionViewModel>();

        /// <summary>
        /// The scores of a net promoter question, 0 to 10.
        /// </summary>
        public IList<double> NetPromoterOptions { get; } = Enumerable.Range(0, 11).Select(a => (double)a).ToList();

        /// <summary>
        /// The stars of a star rating question, 1 to 5.
        /// </summary>
        public IList<double> StarRatingOptions { get; } = Enumerable.Range(1, 5).Select(a => (double)a).ToList();

        /// <summary>
        /// The answer to a free-text question.
        /// </summary>
        public string Response
        {
            get => _response;
            set => SetProperty(ref _response, value);
        }

        /// <summary>
        /// The stars or score chosen; null until one is.
        /// </summary>
        public double? StarRating
        {
            get => _starRating;
            set => SetProperty(ref _starRating, value);
        }

        /// <summary>
        /// Opens the question's link in the browser (a tap on the question).
        /// </summary>
        public ICommand OpenLinkUriInBrowserCommand { get; }

        /// <summary>
        /// Whether the guest has answered, as the question's type counts an answer.
        /// </summary>
        public bool IsAnswered
        {
            get
            {
                switch (Type)
                {
                    case SurveyQuestionType.MultipleChoice:
                    case SurveyQuestionType.SingleChoice:
                        return Options.Any(a => a.IsSelected);
                    case SurveyQuestionType.StarRating:
                    case SurveyQuestionType.NetPromoter:
                        return StarRating != null;
                    default:
                        return !string.IsNullOrWhiteSpace(Response);
                }
            }
        }

        /// <summary>
        /// The answer as it is submitted.
        /// </summary>
        public SurveyQuestionResponseDTO ToResponse()
        {
            return new SurveyQuestionResponseDTO
            {
                QuestionExternalReference = ExternalReference,
                Response = Response?.Trim(),
                StarRating = StarRating ?? 0,
                Answers = Options.Where(a => a.IsSelected).Select(a => new SurveyQuestionAnswerDTO { ExternalReference = a.ExternalReference }).ToList()
            };
        }

        private async Task OpenLinkUriInBrowserAsync()
        {
            if (string.IsNullOrEmpty(LinkUri))
                return;

            try
            {
                await Browser.OpenAsync(LinkUri, BrowserLaunchMode.SystemPreferred);
            }
            catch (Exception ex)
            {
                ex.TrackError();
            }
        }
    }
}
