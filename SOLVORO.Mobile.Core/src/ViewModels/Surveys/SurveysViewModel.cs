using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using AutoMapper;
using MvvmHelpers.Commands;
using SOLVORO.Mobile.Core.DataServices;
using SOLVORO.Mobile.Core.DataServices.Interfaces;
using SOLVORO.Mobile.Core.Helpers;
using SOLVORO.Mobile.Core.ViewModels.Base;
using SOLVORO.Mobile.Data.Entity;

namespace SOLVORO.Mobile.Core.ViewModels.Surveys
{
    /// <summary>
    /// SurveysPage's view model: a survey's instructions and questions, the guest's answers and
    /// their submission, then the survey's thank-you message. Opens the survey whose reference it
    /// is given, else the guest's first pending recurring survey.
    /// </summary>
    public class SurveysViewModel : ViewModelBase
    {
        private readonly ISurveyService _surveyService;
        private readonly IMapper _mapper;
        private Survey _content;
        private ObservableCollection<SurveyQuestionViewModel> _questions = new ObservableCollection<SurveyQuestionViewModel>();
        private bool _isComplete;

        public SurveysViewModel()
        {
            _surveyService = ViewModelLocator.Resolve<ISurveyService>();
            _mapper = ViewModelLocator.Resolve<IMapper>();

            Title = LocalisationHelper.TryGetLocalisedTextForKey("SurveysPage_Title");
            SubmitCommand = new AsyncCommand(SubmitAsync, _ => !IsBusy);
        }

        /// <summary>
        /// The survey: its name, instructions and thank-you message.
        /// </summary>
        public Survey Content
        {
            get => _content;
            set => SetProperty(ref _content, value);
        }

        public ObservableCollection<SurveyQuestionViewModel> Questions
        {
            get => _questions;
            set => SetProperty(ref _questions, value);
        }

        /// <summary>
        /// True once the survey is answered: the page shows the thank-you message instead of the
        /// questions.
        /// </summary>
        public bool IsComplete
        {
            get => _isComplete;
            set => SetProperty(ref _isComplete, value);
        }

        public ICommand SubmitCommand { get; }

        /// <summary>
        /// Loads the survey named by navigationData (its external reference), or the guest's first
        /// pending recurring survey; goes back with a message when there is none.
        /// </summary>
        public override async Task InitializeAsync(object navigationData)
        {
            Survey survey = null;
            IsBusy = true;
            try
            {
                var reference = navigationData as string;
                if (reference == null)
                {
                    var pending = (await _surveyService.GetRecurringSurveys())
                        .Where(a => a.Survey.CompleteDate == null)
                        .OrderBy(a => a.StartDate)
                        .FirstOrDefault();
                    reference = pending?.Survey.ExternalReference;
                }

                if (reference != null)
                    survey = await _surveyService.GetSurvey(reference);
            }
            catch (Exception ex)
            {
                ex.TrackError();
            }
            finally
            {
                IsBusy = false;
            }

            if (survey == null)
            {
                await DialogService.ShowAlertAsync(LocalisationHelper.TryGetLocalisedTextForKey("SurveysPage_NoSurveys"),
                    Title, LocalisationHelper.TryGetLocalisedTextForKey("Common_OK"));
                await NavigationService.NavigateBackAsync();
                return;
            }

            var questions = _mapper.Map<List<SurveyQuestionViewModel>>(survey.Questions.OrderBy(a => a.QuestionNumber));
            foreach (var question in questions)
                question.Options = question.Options.OrderBy(a => a.Order).ToList();

            Content = survey;
            Title = survey.Name;
            Questions = new ObservableCollection<SurveyQuestionViewModel>(questions);
            IsComplete = survey.CompleteDate != null;
        }

        /// <summary>
        /// Checks that every required question is answered, sends the answers and shows the
        /// thank-you message.
        /// </summary>
        private async Task SubmitAsync()
        {
            var unanswered = Questions.FirstOrDefault(a => a.IsRequired && !a.IsAnswered);
            if (unanswered != null)
            {
                await ShowErrorAsync(string.Format(LocalisationHelper.TryGetLocalisedTextForKey("SurveysPage_RequiredUnanswered"), unanswered.Question));
                return;
            }

            var response = new FullSurveyResponseDTO
            {
                SurveyExternalReference = Content.ExternalReference,
                GuestExternalReference = Settings.GuestReference.ToString(),
                CompleteDate = DateTime.UtcNow,
                Responses = Questions.Select(a => a.ToResponse()).ToList()
            };

            var isSubmitted = false;
            IsBusy = true;
            try
            {
                isSubmitted = await _surveyService.SubmitResponse(response);
            }
            catch (Exception ex)
            {
                ex.TrackError();
            }
            finally
            {
                IsBusy = false;
            }

            if (isSubmitted)
                IsComplete = true;
            else
                await ShowErrorAsync(LocalisationHelper.TryGetLocalisedTextForKey("SurveysPage_SubmitFailed"));
        }

        private Task ShowErrorAsync(string message)
        {
            return DialogService.ShowAlertAsync(message, LocalisationHelper.TryGetLocalisedTextForKey("Common_Error"),
                LocalisationHelper.TryGetLocalisedTextForKey("Common_OK"));
        }
    }
}
