/*
 * A survey whose repetition is described by Type and Frequency between StartDate and EndDate, with
 * the survey itself carried inside it.
 */
using System;
using SOLVORO.Mobile.Data.Entity;

namespace SOLVORO.Mobile.Core.DataServices.DTO
{
    public class RecurringSurveyDTO
    {
        public string ExternalReference { get; set; }

        public DateTime? LastUpdatedDate { get; set; }

        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }

        public RecurringSurveyType Type { get; set; }

        public int Frequency { get; set; }

        public SurveyDTO Survey { get; set; }
    }
}
