namespace SOLVORO.Mobile.Data.Entity
{
    /// <summary>
    /// Feature of the app a tab or FAQ leads to.
    /// </summary>
    public enum FeatureType
    {
        // Values come from the server as numbers.
        Home = 0,
        Itinerary = 1,
        Map = 2,
        Profile = 3,
        Documents = 4,
        GuestShare = 5,
        // The guest's ticket wallet
        Tickets = 6,
        // The host's check-in page, shown to hosts only
        HostCheckin = 7,
        // The host's chats, shown to hosts only
        HostChat = 8
    }
}
