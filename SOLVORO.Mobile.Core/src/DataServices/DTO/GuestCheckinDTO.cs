/*
 * Names the guest, activity and event of one check-in by external reference, with an optional
 * check-in time.
 */
using System;

namespace SOLVORO.Mobile.Core.DataServices.DTO
{
    public class GuestCheckinDTO
    {
        public string GuestExternalReference { get; set; }

        public string ActivityExternalReference { get; set; }

        public string EventExternalReference { get; set; }

        public DateTime? CheckinDate { get; set; }
    }
}
