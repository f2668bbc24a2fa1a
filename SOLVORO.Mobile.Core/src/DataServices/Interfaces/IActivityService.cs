/*
 * Declares activity operations: guest-side listing, lookup, joining, leaving and RSVP; custom
 * activity creation; wallet passes; host-side listing, editing, saving and deleting; and
 * cancelling reminders. Guest-side lookups return Activity entities, while host-side calls
 * exchange ActivityDTO and SaveActivityDTO objects.
 */
using SOLVORO.Mobile.Core.DataServices.DTO;
using SOLVORO.Mobile.Data.Entity;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SOLVORO.Mobile.Core.DataServices.Interfaces
{
    public interface IActivityService : IBaseDataService
    {
        Task<IList<Activity>> GetAllActivities();

        Task<Activity> GetActivityById(int guideId);

        Task<Activity> GetActivityByExternalReference(string externalReference);

        Task<string> JoinActivity(string externalReference);

        Task<string> LeaveActivity(string externalReference);

        Task<bool> DeleteActivityById(int activityId);

        /// <summary>
        /// Takes a timezone string and a reminder offset in minutes along with the start and end
        /// times, and returns only a success flag.
        /// </summary>
        Task<bool> CreateCustomActivity(int guestId, DateTime startDate, DateTime endDate, string title,
                                            string description, string location, string timezone, int reminderInMinutes);

        Task<string> AddToWallet(string activityReference, string guestReference);

        Task<string> AcceptActivityRsvpAsync(string activityReference);
        Task<string> RejectActivityRsvpAsync(string activityReference);

        /// <summary>
        /// name defaults to null, so callers may leave it out.
        /// </summary>
        Task<List<ActivityDTO>> GetHostActivitiesAsync(string eventReference, string name = null);

        Task<ActivityDTO> GetForEditingAsync(string activityReference);
        Task<bool> HostSaveActivityAsync(SaveActivityDTO saveActivityDto);
        Task<bool> HostDeleteActivityAsync(string externalReference);

        void CancelAllReminders();
    }
}
