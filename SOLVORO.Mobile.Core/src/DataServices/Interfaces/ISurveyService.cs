/*
 * Declares fetching a survey by reference, submitting a full response for a success flag, listing
 * recurring surveys and counting pending ones.
 */
using SOLVORO.Mobile.Data.Entity;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SOLVORO.Mobile.Core.DataServices.Interfaces
{
    public interface ISurveyService : IBaseDataService
    {
        Task<Survey> GetSurvey(string externalReference);
        Task<bool> SubmitResponse(FullSurveyResponseDTO response);
        Task<IList<RecurringSurvey>> GetRecurringSurveys();
        Task<int> GetPendingSurveyCountAsync();
    }
}
