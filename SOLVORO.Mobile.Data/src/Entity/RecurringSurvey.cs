using System;

namespace SOLVORO.Mobile.Data.Entity
{
    /// <summary>
    /// A survey that is asked again every Frequency between StartDate and EndDate.
    /// </summary>
    public class RecurringSurvey : BaseEntity
    {
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public RecurringSurveyType Type { get; set; }
        public int Frequency { get; set; }
        public int SurveyId { get; set; }
        public Survey Survey { get; set; }
    }
}
