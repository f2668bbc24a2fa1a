namespace SOLVORO.Mobile.Data.Entity
{
    /// <summary>
    /// Class a travel arrangement is booked in.
    /// </summary>
    public enum TravelArrangementClassType
    {
        // Values come from the server as numbers.
    }
}
