/*
 * A team record with a Name and an ExternalId, storing its logo as a remote URI and a local path
 * side by side.
 */
using OA.Mobile.Framework.Data;

namespace SOLVORO.Mobile.Data.Entity
{
    public class FootballTeam : BaseEntity
    {
        public FootballTeam ()
        {
        }

        public string Name { get; set; }

        public int ExternalId { get; set; }

        public string RemoteLogoUri { get; set; }

        public string LocalLogoPath { get; set; }
    }
}
