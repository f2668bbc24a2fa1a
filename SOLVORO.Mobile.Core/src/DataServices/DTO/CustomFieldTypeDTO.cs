using System.Collections.Generic;
using SOLVORO.Mobile.Data.Enums;

namespace SOLVORO.Mobile.Core.DataServices.DTO
{
    /// <summary>
    /// A custom field of an entity kind, e.g. a registration field the guest fills in when
    /// completing the sign-up.
    /// </summary>
    public class CustomFieldTypeDTO
    {
        public string ExternalReference { get; set; }

        public CustomFieldType Type { get; set; }

        public bool IsRequired { get; set; }

        public bool AllowMultiple { get; set; }

        public int Order { get; set; }

        public List<CustomFieldDropdownOptionDTO> DropdownOptions { get; set; }

        public List<NameTranslationDTO> Translations { get; set; }
    }

    public class CustomFieldDropdownOptionDTO
    {
        public string Value { get; set; }

        /// <summary>
        /// Ticked on the page when the field takes several options.
        /// </summary>
        public bool IsSelected { get; set; }
    }
}
