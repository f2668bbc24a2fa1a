namespace SOLVORO.Mobile.Data.Entity
{
    /// <summary>
    /// Kind of a message. The name goes into the messages URL, so the members keep these names.
    /// </summary>
    public enum MessageType
    {
        pushNotification = 0,
        chat = 1
    }
}
