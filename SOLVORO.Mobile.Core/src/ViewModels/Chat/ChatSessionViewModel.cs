using System;
using System.Collections.Generic;
using SOLVORO.Mobile.Core.DataServices.DTO;
using Xamarin.Forms;

namespace SOLVORO.Mobile.Core.ViewModels.Chat
{
    /// <summary>
    /// One chat of the host's list: the guest user it is with, and its messages oldest first.
    /// </summary>
    public class ChatSessionViewModel
    {
        /// <summary>
        /// The user reference of the guest (the messages' RecipientToAddress, else their EntityExternalReference).
        /// </summary>
        public string UserId { get; set; }

        public string Name { get; set; }

        public ImageSource ProfilePhoto { get; set; }

        public string LastMessage { get; set; }

        public DateTime LastMessageDate { get; set; }

        public IList<MessageDTO> Messages { get; set; }
    }
}
