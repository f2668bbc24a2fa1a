/*
 * One contact entry with a name, number, company, email and job role, plus the group it is filed
 * under, given as a ContactGroup name and ContactGroupExtRef.
 */
using OA.Mobile.Framework.Data;

namespace SOLVORO.Mobile.Data.Entity
{
    public class Contact : BaseEntity
    {
        public string Name { get; set; }

        public string Number { get; set; }

        public string Company { get; set; }

        public string EmailAddress { get; set; }

        public string JobRole { get; set; }

        public string ContactGroup { get; set; }

        public string ContactGroupExtRef { get; set; }

        /// <summary>
        /// Both order values are int?, so null means that no order was given, which is not the same
        /// as position 0.
        /// </summary>
        public int? ContactGroupOrder { get; set; }

        public int? ContactOrder { get; set; }
    }
}
