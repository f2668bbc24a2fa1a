/*
 * A stadium record with a name, ExternalId, capacity and city, holding a remote photo URI and a
 * local photo path as separate strings.
 */
using OA.Mobile.Framework.Data;

namespace SOLVORO.Mobile.Data.Entity
{
    public class FootballStadium : BaseEntity
    {
        public FootballStadium()
        {
        }

        public string Name { get; set; }

        public int ExternalId { get; set; }

        public int Capacity { get; set; }

        public string City { get; set; }

        public string RemotePhotoUri { get; set; }

        public string LocalPhotoPath { get; set; }
    }
}
