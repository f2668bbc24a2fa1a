using System;
using SOLVORO.Mobile.Data.Entity;

namespace SOLVORO.Mobile.Core.DataServices.DTO
{
    /// <summary>
    /// Registration by the invitation's unique code: the code goes out, the guest, the event user
    /// and the access token come back.
    /// </summary>
    public class RegisterDTO
    {
        public string UniqueCode { get; set; }

        public GuestDTO Guest { get; set; }

        public EventUser EventUser { get; set; }

        public string AccessToken { get; set; }

        public DateTime? AccessTokenExpiry { get; set; }
    }
}
