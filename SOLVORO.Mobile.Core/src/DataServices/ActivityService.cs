using AutoMapper;
using SOLVORO.Mobile.Core.DataServices.Base;
using SOLVORO.Mobile.Core.DataServices.DTO;
using SOLVORO.Mobile.Core.DataServices.Interfaces;
using SOLVORO.Mobile.Core.Helpers;
using SOLVORO.Mobile.Data.Entity;
using SOLVORO.Mobile.Data.Repository;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace SOLVORO.Mobile.Core.DataServices
{
    /// <summary>
    /// The guest's activities: personal activities, RSVP, joining and leaving bookable
    /// activities and wallet passes, against the back end and the local store.
    /// </summary>
    public class ActivityService : BaseDataService, IActivityService
    {
        #region Fields

        private readonly IMapper _mapper;
        private readonly ActivityRepository _repository;

        #endregion

        #region Constructors

        public ActivityService(IRequestProvider requestProvider, IMapper mapper) : base(requestProvider)
        {
            _mapper = mapper;
            _repository = new ActivityRepository(App.Database, Settings.LocalEventUserId);
        }

        #endregion

        #region Methods

        public async Task<IList<Activity>> GetAllActivities()
        {
            return await _repository.GetAllAsync();
        }

        public Task<Activity> GetActivityById(int guideId)
        {
            return _repository.GetByIdAsync(guideId);
        }

        /// <summary>
        /// The activity as the current guest sees it, from the back end when online, else from
        /// the store; null when unknown.
        /// </summary>
        public async Task<Activity> GetActivityByExternalReference(string externalReference)
        {
            if (App.IsOnline)
            {
                var dto = await GetForEditingAsync(externalReference);

                if (dto != null)
                {
                    return _mapper.Map<Activity>(dto);
                }
            }

            return await _repository.GetByExternalReferenceAsync(externalReference);
        }

        public Task<string> JoinActivity(string externalReference)
        {
            return PostActivityActionAsync("activity/join", externalReference);
        }

        public Task<string> LeaveActivity(string externalReference)
        {
            return PostActivityActionAsync("activity/leave", externalReference);
        }

        /// <summary>
        /// Deletes a personal activity on the back end, then from the store.
        /// </summary>
        public async Task<bool> DeleteActivityById(int activityId)
        {
            var activity = await _repository.GetByIdAsync(activityId);

            if (activity == null)
            {
                return false;
            }

            await PostActivityActionAsync("activity/delete", activity.ExternalReference);
            await _repository.DeleteAsync(activity);

            return true;
        }

        /// <summary>
        /// Saves a personal activity for the guest on the back end and in the store. The dates
        /// are UTC. A missing title or an end before the start is refused, as is a save while
        /// offline; the refusal throws with its message.
        /// </summary>
        public async Task<bool> CreateCustomActivity(int guestId, DateTime startDate, DateTime endDate, string title,
                                                     string description, string location, string timezone, int reminderInMinutes)
        {
            if (string.IsNullOrWhiteSpace(title))
            {
                throw new ArgumentException(LocalisationHelper.TryGetLocalisedTextForKey("AddActivityPage_NameRequired"));
            }

            if (endDate < startDate)
            {
                throw new ArgumentException(LocalisationHelper.TryGetLocalisedTextForKey("AddActivityPage_EndBeforeStart"));
            }

            if (!App.IsOnline)
            {
                throw new Exception(LocalisationHelper.TryGetLocalisedTextForKey("General_NoConnection"));
            }

            var dto = new SaveActivityDTO
            {
                Name = title,
                Description = description,
                Location = location,
                StartDate = startDate,
                EndDate = endDate,
                Timezone = timezone,
                ShowEndTime = true,
                ReminderNotificationInMinutes = reminderInMinutes,
                GuestExternalReference = Settings.GuestReference.ToString()
            };

            var result = await _requestProvider.PostAsync<SaveActivityDTO, ResultDTO<string>>(GuestsUri("activity/save"), dto);

            if (result == null || !result.Success)
            {
                throw new Exception(result?.Error);
            }

            var activity = new Activity
            {
                CreatedDate = DateTime.UtcNow,
                LastUpdatedDate = DateTime.UtcNow,
                Culture = Settings.LanguageCode,
                ExternalReference = result.Value,
                GuestId = guestId,
                IsUserGenerated = true,
                Name = title,
                Description = description,
                Location = location,
                StartDate = startDate,
                EndDate = endDate,
                Timezone = timezone,
                ShowEndTime = true,
                ReminderNotificationInMinutes = reminderInMinutes
            };

            await _repository.SaveAsync(activity);

            return true;
        }

        /// <summary>
        /// Fetches the activity's wallet pass for the guest into the documents folder and returns
        /// its local path.
        /// </summary>
        public Task<string> AddToWallet(string activityReference, string guestReference)
        {
            return SaveWalletPassAsync("activity/addtowallet",
                new ActivityGuestDTO { ActivityExternalReference = activityReference, GuestExternalReference = guestReference }, activityReference);
        }

        /// <summary>
        /// Accepts the invitation; returns null on success, else the refusal's message.
        /// </summary>
        public Task<string> AcceptActivityRsvpAsync(string activityReference)
        {
            return PostRsvpAsync("activity/acceptrsvp", activityReference);
        }

        public Task<string> RejectActivityRsvpAsync(string activityReference)
        {
            return PostRsvpAsync("activity/rejectrsvp", activityReference);
        }

        /// <summary>
        /// The back end has no host activity list; nothing calls this.
        /// </summary>
        public Task<List<ActivityDTO>> GetHostActivitiesAsync(string eventReference, string name = null)
        {
            throw new NotSupportedException();
        }

        public Task<ActivityDTO> GetForEditingAsync(string activityReference)
        {
            return _requestProvider.GetAsync<ActivityDTO>(GuestsUri($"activity/getbyexternalreference/{activityReference}", $"guestReference={Settings.GuestReference}"));
        }

        public async Task<bool> HostSaveActivityAsync(SaveActivityDTO saveActivityDto)
        {
            var result = await _requestProvider.PostAsync<SaveActivityDTO, ResultDTO<string>>(GuestsUri("activity/save"), saveActivityDto);
            return result?.Success == true;
        }

        public async Task<bool> HostDeleteActivityAsync(string externalReference)
        {
            await PostActivityActionAsync("activity/delete", externalReference);
            return true;
        }

        /// <summary>
        /// Cancels the reminders of every stored activity.
        /// </summary>
        public void CancelAllReminders()
        {
            var notificationService = DependencyService.Get<INotificationService>();

            foreach (var activity in _repository.GetAllAsync().Result)
            {
                notificationService.CancelLocalNotification(activity.Id);
            }
        }

        /// <summary>
        /// Posts the current guest's action on an activity; returns the server's value as text
        /// and throws with the server's message when it refuses.
        /// </summary>
        private async Task<string> PostActivityActionAsync(string path, string activityReference)
        {
            var result = await _requestProvider.PostAsync<ActivityGuestDTO, ResultDTO<object>>(GuestsUri(path),
                new ActivityGuestDTO { ActivityExternalReference = activityReference, GuestExternalReference = Settings.GuestReference.ToString() });

            if (result == null || !result.Success)
            {
                throw new Exception(result?.Error);
            }

            return result.Value?.ToString();
        }

        private async Task<string> PostRsvpAsync(string path, string activityReference)
        {
            var result = await _requestProvider.PostAsync<ActivityGuestDTO, ResultDTO<string>>(GuestsUri(path),
                new ActivityGuestDTO { ActivityExternalReference = activityReference, GuestExternalReference = Settings.GuestReference.ToString() });

            if (result?.Success != true)
            {
                return result?.Error ?? LocalisationHelper.TryGetLocalisedTextForKey("General_Error");
            }

            // The guest's stored activity takes the answer as the guest sync would, so the pages show it at once.
            var guest = await new GuestRepository(App.Database, Settings.LocalEventUserId).GetByExternalReferenceAsync(Settings.GuestReference.ToString());
            var activity = guest?.Activities?.FirstOrDefault(a => a.ExternalReference == activityReference);
            var dto = await GetForEditingAsync(activityReference);

            if (activity != null && dto != null)
            {
                activity.RsvpAcceptDate = dto.RsvpAcceptDate;
                activity.RsvpRejectDate = dto.RsvpRejectDate;
                activity.RsvpStatus = dto.RsvpStatus;
                await _repository.SaveAsync(activity);
            }

            return null;
        }

        #endregion
    }
}
