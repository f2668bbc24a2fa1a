/*
 * A named, versioned set of CustomContentSection items for one EventId. It is built the same way
 * as ContactList, with an optional PublishDate.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace SOLVORO.Mobile.Data.Entity
{
    public class CustomContent : BaseEntity
    {
        public CustomContent ()
        {
            // An empty list here means Sections is never null on a new object, so sections can be
            // added straight away.
            Sections = new List<CustomContentSection>();
        }

        public DateTime? PublishDate { get; set; }

        /// <summary>
        /// Names longer than 255 characters fail StringLength validation.
        /// </summary>
        [StringLength(255)]
        public string Name { get; set; }

        public string Version { get; set; }

        public int EventId { get; set; }

        public int PermisssionId { get; set; }

        public ICollection<CustomContentSection> Sections { get; set; }
    }
}
