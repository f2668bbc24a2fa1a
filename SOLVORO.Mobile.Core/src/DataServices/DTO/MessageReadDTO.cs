/*
 * Records that a message, named by its reference, was read, and when.
 */
using System;

namespace SOLVORO.Mobile.Core.DataServices.DTO
{
    public class MessageReadDTO
    {
        public DateTime ReadDate { get; set; }

        public string MessageReference { get; set; }
    }
}
