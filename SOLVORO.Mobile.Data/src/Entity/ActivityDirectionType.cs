namespace SOLVORO.Mobile.Data.Entity
{
    /// <summary>
    /// Which directions are offered to a place; None (the column default) offers none.
    /// </summary>
    public enum ActivityDirectionType
    {
        None = 0,
        Driving,
        Walking
    }
}
