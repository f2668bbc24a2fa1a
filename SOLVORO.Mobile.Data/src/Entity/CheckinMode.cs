namespace SOLVORO.Mobile.Data.Entity
{
    /// <summary>
    /// How guests are checked in to an activity.
    /// </summary>
    public enum CheckinMode
    {
        HostCheckIn,
        SelfCheckIn,
        BothKeyAndSelfCheckIn
    }
}
