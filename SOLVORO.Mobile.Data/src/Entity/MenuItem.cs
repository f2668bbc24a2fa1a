namespace SOLVORO.Mobile.Data.Entity
{
    /// <summary>
    /// An entry of the app's menu, shown in Order when enabled.
    /// </summary>
    public class MenuItem : BaseEntity
    {
        public string Title { get; set; }
        public string Description { get; set; }
        public string Icon { get; set; }
        public bool IsEnabled { get; set; }
        public int Order { get; set; }
        public int Type { get; set; }
        public string EntityExternalReference { get; set; }
    }
}
