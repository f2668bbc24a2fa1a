using SOLVORO.Mobile.Core.Pages.Chat;
using SOLVORO.Mobile.Core.ViewModels.Chat;
using Xamarin.Forms;

namespace SOLVORO.Mobile.Core.DataTemplates
{
    /// <summary>
    /// Picks a chat message's cell: incoming or outgoing, text, file or image. An outgoing image has
    /// no cell of its own and shows as an outgoing file.
    /// </summary>
    public class ChatMessageTemplateSelector : DataTemplateSelector
    {
        private readonly DataTemplate _incomingTemplate = new DataTemplate(typeof(IncomingMessageTemplate));
        private readonly DataTemplate _incomingFileTemplate = new DataTemplate(typeof(IncomingFileMessageTemplate));
        private readonly DataTemplate _incomingImageTemplate = new DataTemplate(typeof(IncomingImageMessageTemplate));
        private readonly DataTemplate _outgoingTemplate = new DataTemplate(typeof(OutgoingMessageTemplate));
        private readonly DataTemplate _outgoingFileTemplate = new DataTemplate(typeof(OutgoingFileMessageTemplate));

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            var message = (ChatMessageViewModel)item;
            if (message.IsOutgoing)
                return message.IsFile || message.IsImage ? _outgoingFileTemplate : _outgoingTemplate;

            return message.IsImage ? _incomingImageTemplate : message.IsFile ? _incomingFileTemplate : _incomingTemplate;
        }
    }
}
