/*
 * A social feed setting known by its reference, with a name and description per culture.
 */
using System;
using System.Collections.Generic;

namespace SOLVORO.Mobile.Core.DataServices.DTO
{
    public class SocialFeedSettingDTO
    {
        public string ExternalReference { get; set; }

        public DateTime? LastUpdatedDate { get; set; }

        public List<NameTranslationDTO> Translations { get; set; }
    }
}
