/*
 * Describes a guest group, with a plain name and description plus per-culture name translations.
 */
using System.Collections.Generic;

namespace SOLVORO.Mobile.Core.DataServices.DTO
{
    public class GuestGroupDTO
    {
        public string ExternalReference { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public bool IsActive { get; set; }

        public List<NameTranslationDTO> Translations { get; set; }
    }
}
