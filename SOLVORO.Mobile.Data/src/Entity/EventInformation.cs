namespace SOLVORO.Mobile.Data.Entity
{
    /// <summary>
    /// Event information item; it holds only the shared base columns.
    /// </summary>
    public class EventInformation : BaseEntity
    {
    }
}
