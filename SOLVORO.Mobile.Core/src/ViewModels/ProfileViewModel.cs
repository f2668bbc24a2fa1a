/*
 * Loads the registered guest's record through the guest service when the page opens and exposes it
 * as Profile, raising change notifications so bound fields refresh.
 */
using System.Threading.Tasks;
using SOLVORO.Mobile.Core.DataServices.Interfaces;
using SOLVORO.Mobile.Core.Helpers;
using SOLVORO.Mobile.Data.Entity;

namespace SOLVORO.Mobile.Core.ViewModels
{
    /// <summary>
    /// The registered guest's profile (first name, last name, e-mail) as the store holds it.
    /// </summary>
    public class ProfileViewModel : ViewModelBase
    {
        private readonly IGuestService _guestService;

        private Guest _profile;

        public ProfileViewModel(IGuestService guestService)
        {
            _guestService = guestService;
        }

        public Guest Profile
        {
            get => _profile;
            set => SetProperty(ref _profile, value);
        }

        public override async Task InitializeAsync(object navigationData)
        {
            IsBusy = true;
            try
            {
                // IsBusy is reset in finally, so a failed lookup still clears the busy state, but
                // the exception still propagates to the caller.
                Profile = await _guestService.GetGuestById(Settings.GuestReference.ToString(), false);
            }
            finally
            {
                IsBusy = false;
            }
        }
    }
}
