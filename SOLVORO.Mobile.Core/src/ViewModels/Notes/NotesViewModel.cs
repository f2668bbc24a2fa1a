namespace SOLVORO.Mobile.Core.ViewModels.Notes
{
    /// <summary>
    /// A note as the pages show it; mapped to and from Note by name.
    /// </summary>
    public class NotesViewModel
    {
    }
}
