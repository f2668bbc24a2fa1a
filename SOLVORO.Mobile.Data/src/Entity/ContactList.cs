/*
 * A named, versioned list of Contact entries for one EventId, with an optional PublishDate.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace SOLVORO.Mobile.Data.Entity
{
    public class ContactList : BaseEntity
    {
        public ContactList ()
        {
            // Starting with an empty list lets callers add contacts without a null check.
            Contacts = new List<Contact>();
        }

        public DateTime? PublishDate { get; set; }

        /// <summary>
        /// StringLength(255) makes any Name longer than 255 characters fail validation.
        /// </summary>
        [StringLength(255)]
        public string Name { get; set; }

        public string Version { get; set; }

        public int EventId { get; set; }

        public int PermisssionId { get; set; }

        public ICollection<Contact> Contacts { get; set; }
    }
}
