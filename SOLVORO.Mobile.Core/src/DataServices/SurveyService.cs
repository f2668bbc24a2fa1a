/*
 * Keeps local copies of surveys in step with the guests endpoint, using AutoMapper to turn server
 * DTOs into entities. Recurring surveys and the pending count are read from a separate local
 * repository. GetSurvey syncs only when online and CheckAccessToken passes, and it has no
 * try/catch, so request or storage errors reach the caller. SubmitResponse posts a completed
 * response and, once the server accepts it, stamps the local survey's CompleteDate.
 */
using SOLVORO.Mobile.Core.DataServices.Interfaces;
using SOLVORO.Mobile.Core.Helpers;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using SOLVORO.Mobile.Core.DataServices.Base;
using SOLVORO.Mobile.Core.DataServices.DTO;
using SOLVORO.Mobile.Data;
using SOLVORO.Mobile.Data.Entity;
using SOLVORO.Mobile.Data.Repository;
using SOLVORO.Mobile.Data.Services;
using Xamarin.Forms;
using System.IO;
using AutoMapper;

namespace SOLVORO.Mobile.Core.DataServices
{
    public class SurveyService : BaseDataService, ISurveyService
    {
        private SurveyRepository _repository;
        private RecurringSurveyRepository _recurringSurveyRepository;
        private IMapper _mapper;

        /// <summary>
        /// Both repositories receive the local event user id read at construction.
        /// </summary>
        public SurveyService(IRequestProvider requestProvider, IMapper mapper) : base(requestProvider)
        {
            _repository = new SurveyRepository(App.Database, Settings.LocalEventUserId);
            _recurringSurveyRepository = new RecurringSurveyRepository(App.Database, Settings.LocalEventUserId);
            _mapper = mapper;
        }

        public async Task<Survey> GetSurvey(string externalReference)
        {
            if (App.IsOnline && CheckAccessToken())
            {
                string path = DependencyService.Get<IPathService>().GetDocumentsPath();
                var builder = new UriBuilder(GlobalSettings.GuestsEndpoint)
                {
                    Path = "survey/GetByExternalReference/" + externalReference
                };

                string uri = builder.ToString();
                // A null server result leaves the stored survey unchanged.
                SurveyDTO surveyFromServer = await _requestProvider.GetAsync<SurveyDTO>(uri);

                if (surveyFromServer != null)
                {
                    var existingSurvey = await _repository.GetByExternalReferenceAsync(externalReference);
                    if (existingSurvey != null)
                    {
                        // Refreshes when the row belongs to another local user or the server date
                        // is later. A missing server date makes the comparison false.
                        if (Settings.LocalEventUserId != existingSurvey.EventUserId || surveyFromServer.LastUpdatedDate > existingSurvey.LastUpdatedDate)
                        {
                            if (surveyFromServer.IsActive)
                            {
                                // The DTO is mapped in full, then only selected fields are copied
                                // onto the stored entity, so fields such as CompleteDate survive
                                // the refresh.
                                var survey = _mapper.Map<Survey>(surveyFromServer);

                                existingSurvey.AvailableFromDate = survey.AvailableFromDate;
                                existingSurvey.ExpiryDate = survey.ExpiryDate;
                                existingSurvey.Questions = survey.Questions;
                                existingSurvey.Instructions = survey.Instructions;
                                existingSurvey.ThankYouMessage = survey.ThankYouMessage;
                                existingSurvey.LastUpdatedDate = surveyFromServer.LastUpdatedDate ?? DateTime.UtcNow;
                                existingSurvey.RecurringSurvey = survey.RecurringSurvey;
                                await _repository.SaveAsync(existingSurvey);
                            }
                            else
                            {
                                // A survey the server marks inactive is removed locally.
                                await _repository.DeleteAsync(existingSurvey);
                            }
                        }
                    }
                    else
                    {
                        if (surveyFromServer.IsActive)
                        {
                            var newSurvey = _mapper.Map<Survey>(surveyFromServer);

                            await _repository.SaveAsync(newSurvey);
                        }
                    }
                }
            }

            // Returns the stored survey, which is null if it was never synced.
            return await _repository.GetByExternalReferenceAsync(externalReference);
        }

        public async Task<int> GetPendingSurveyCountAsync()
        {
            // The count comes entirely from the recurring survey repository's own query.
            return await _recurringSurveyRepository.IncompleteCountAsync();
        }

        public async Task<IList<RecurringSurvey>> GetRecurringSurveys()
        {
            var allSurveys = await _recurringSurveyRepository.GetAllAsync();
            return allSurveys;
        }

        public async Task<bool> SubmitResponse(FullSurveyResponseDTO surveyResponse)
        {
            var builder = new UriBuilder(GlobalSettings.GuestsEndpoint)
            {
                Path = "surveyresponse/submit"
            };

            string uri = builder.ToString();

            // There is no online check here, so a failed request surfaces as the provider's result
            // or exception.
            ResponseDTO response = await _requestProvider.PostAsync<FullSurveyResponseDTO, ResponseDTO>(uri, surveyResponse);

            // Success requires both the Success flag and a non-null Value.
            if (response != null && response.Success && response.Value != null)
            {
                // The local survey is marked complete only after the server accepted the response,
                // using the response's own CompleteDate.
                var survey = await _repository.GetByExternalReferenceAsync(surveyResponse.SurveyExternalReference);
                survey.CompleteDate = surveyResponse.CompleteDate;
                await _repository.SaveAsync(survey);
                return true;
            }

            return false;
        }
    }
}
