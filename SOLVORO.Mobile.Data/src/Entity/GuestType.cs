/*
 * Names one kind of guest for a given EventId.
 */
using OA.Mobile.Framework.Data;

namespace SOLVORO.Mobile.Data.Entity
{
    public class GuestType : BaseEntity
    {
        public GuestType ()
        {
        }

        public int EventId { get; set; }

        public string Name { get; set; }
    }
}
