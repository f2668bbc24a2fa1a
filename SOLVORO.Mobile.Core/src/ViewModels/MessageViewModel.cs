namespace SOLVORO.Mobile.Core.ViewModels
{
    /// <summary>
    /// A message as the pages show it; mapped to and from Message and MessageDTO by name
    /// (AttachmentUri pairs with MessageDTO.AttachmentFileLocationUri).
    /// </summary>
    public class MessageViewModel
    {
        public string AttachmentUri { get; set; }
    }
}
