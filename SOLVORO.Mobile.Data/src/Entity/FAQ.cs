namespace SOLVORO.Mobile.Data.Entity
{
    /// <summary>
    /// A question and answer of the event, shown in Order; it may link to a feature of the app.
    /// </summary>
    public class FAQ : BaseEntity
    {
        public string Question { get; set; }
        public string Answer { get; set; }
        public int Order { get; set; }
        public FeatureType FeatureType { get; set; }
        public string HyperlinkDisplayText { get; set; }
        public int NavigationDestinationType { get; set; }
        public string NavigationDestinationParameter { get; set; }
    }
}
