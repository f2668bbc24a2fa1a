namespace SOLVORO.Mobile.Data.Entity
{
    /// <summary>
    /// Room type of an accommodation arrangement.
    /// </summary>
    public enum RoomType
    {
        // Values come from the server as numbers.
    }
}
