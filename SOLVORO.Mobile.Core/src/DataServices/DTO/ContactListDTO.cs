/*
 * Holds a contact list with its contacts and the groups they fall into. A contact names its group
 * through ContactGroupExtRef, which matches a ContactGroupDTO.ExternalReference in the same list.
 */
using System;
using System.Collections.Generic;

namespace SOLVORO.Mobile.Core.DataServices.DTO
{
    public class ContactListDTO
    {
        public string ExternalReference { get; set; }

        public bool IsActive { get; set; }

        public DateTime? LastUpdatedDate { get; set; }

        /// <summary>
        /// The list's name for each culture.
        /// </summary>
        public List<NameTranslationDTO> Translations { get; set; }

        public List<ContactDTO> Contacts { get; set; }

        public List<ContactGroupDTO> ContactGroups { get; set; }
    }

    public class ContactDTO
    {
        public string ExternalReference { get; set; }

        public bool IsActive { get; set; }

        public string Name { get; set; }

        public string Number { get; set; }

        public string Company { get; set; }

        public string EmailAddress { get; set; }

        public string JobRole { get; set; }

        /// <summary>
        /// Matches the ExternalReference of one of the ContactGroups.
        /// </summary>
        public string ContactGroupExtRef { get; set; }

        /// <summary>
        /// Nullable, so a contact may carry no order at all.
        /// </summary>
        public int? ContactOrder { get; set; }
    }

    public class ContactGroupDTO
    {
        public string ExternalReference { get; set; }

        /// <summary>
        /// Nullable order used for the group in PDF output.
        /// </summary>
        public int? PdfOrder { get; set; }

        public List<NameTranslationDTO> Translations { get; set; }
    }
}
