namespace SOLVORO.Mobile.Data.Entity
{
    /// <summary>
    /// Kind of a dashboard widget; one widget per type.
    /// </summary>
    public enum DashboardWidgetType
    {
        // Values come from the server as numbers.
    }
}
