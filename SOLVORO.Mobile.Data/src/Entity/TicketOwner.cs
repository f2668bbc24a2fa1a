/*
 * Entity for the person a ticket is assigned to, holding personal details, terms acceptance, the
 * event and guest type, and the approval responses given for that ticket.
 */
using System;
using System.Collections.Generic;
using Microsoft.EntityFrameworkCore;

namespace SOLVORO.Mobile.Data.Entity
{
    public class TicketOwner : BaseEntity
    {
        public TicketOwner() : base()
        {
            // The list starts empty rather than null, so callers can add approval responses right
            // after construction.
            ApprovalResponses = new List<TicketApproval>();
        }

        public string Name { get; set; }
        public string Address { get; set; }
        public DateTime DOB { get; set; }
        public string Signature { get; set; }
        public string FanId { get; set; }
        public bool IsTermsAccepted { get; set; }
        public string TermsAndConditions { get; set; }
        public int EventId { get; set; }
    
        public List<TicketApproval> ApprovalResponses { get; set; }

        public Guest Guest { get; set; }
        public int GuestTypeId { get; set; }
        public string TransferReason { get; set; }
        public string GuestTypeName { get; set; }
    }      
}
