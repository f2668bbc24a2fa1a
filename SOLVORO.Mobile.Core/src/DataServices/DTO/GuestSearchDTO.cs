using System;
using System.Collections.Generic;

namespace SOLVORO.Mobile.Core.DataServices.DTO
{
    /// <summary>
    /// A guest found by name, e-mail or unique code.
    /// </summary>
    public class GuestSearchDTO
    {
        public string ExternalReference { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Email { get; set; }

        public string UniqueCode { get; set; }

        public string GroupNames { get; set; }

        public bool IsHost { get; set; }

        public DateTime? LastOnline { get; set; }

        public DateTime? CheckinDate { get; set; }

        public bool IsCheckedIn { get; set; }

        /// <summary>
        /// The guests who come with this one (host check-in's group check-in).
        /// </summary>
        public List<GuestSearchDTO> PartyGuests { get; set; }
    }
}
