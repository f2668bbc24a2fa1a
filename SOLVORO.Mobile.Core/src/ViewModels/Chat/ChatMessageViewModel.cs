using System;
using Xamarin.Forms;

namespace SOLVORO.Mobile.Core.ViewModels.Chat
{
    /// <summary>
    /// Who wrote a chat message, as the message templates show it.
    /// </summary>
    public class ChatAuthor
    {
        public string Name { get; set; }

        public ImageSource Avatar { get; set; }
    }

    /// <summary>
    /// A message of the conversation as the chat message templates bind it (Author, Text, DateTime,
    /// Visible, Source); IsOutgoing, IsImage and IsFile pick its template.
    /// </summary>
    public class ChatMessageViewModel
    {
        public ChatAuthor Author { get; set; }

        public string Text { get; set; }

        public DateTime DateTime { get; set; }

        /// <summary>
        /// Whether the time is shown.
        /// </summary>
        public bool Visible { get; set; } = true;

        /// <summary>
        /// The attached image.
        /// </summary>
        public ImageSource Source { get; set; }

        /// <summary>
        /// Written by the host (this side of the chat).
        /// </summary>
        public bool IsOutgoing { get; set; }

        public bool IsImage { get; set; }

        public bool IsFile { get; set; }
    }
}
