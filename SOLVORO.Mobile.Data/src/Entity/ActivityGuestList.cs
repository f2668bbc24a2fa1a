/*
 * Pairs one Activity, held in Activty, with a collection of ActivityGuestListItem entries; the
 * empty constructor leaves Guests null.
 */
using System.Collections.Generic;

namespace SOLVORO.Mobile.Data.Entity
{
    public class ActivityGuestList : BaseEntity
    {
        public Activity Activty { get; set; }

        public ICollection<ActivityGuestListItem> Guests { get; set; }

        public ActivityGuestList ()
        {
        }
    }
}
