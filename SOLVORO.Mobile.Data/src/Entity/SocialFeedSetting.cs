/*
 * Holds a single Description string on top of BaseEntity's fields; its constructor sets nothing.
 */
using OA.Mobile.Framework.Data;
using System.ComponentModel.DataAnnotations;

namespace SOLVORO.Mobile.Data.Entity
{
    public class SocialFeedSetting : BaseEntity
    {
        public SocialFeedSetting ()
        {
        }

        public string Description { get; set; }
    }
}
