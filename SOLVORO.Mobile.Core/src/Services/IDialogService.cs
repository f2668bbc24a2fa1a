using SOLVORO.Mobile.Core.DataServices.DTO;
using SOLVORO.Mobile.Core.Services.Interfaces;
using SOLVORO.Mobile.Core.ViewModels;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace SOLVORO.Mobile.Core.Services
{
    /// <summary>
    /// Provides an interface that returns Messages for users
    /// </summary>
    public interface IDialogService
    {
        /// <summary>
        /// Provides the ability to display an alert.
        /// </summary>
        /// <param name="message">The message to display</param>
        /// <param name="title">The title to use</param>
        /// <param name="buttonLabel">The button label to use</param>
        Task ShowAlertAsync(string message, string title, string buttonLabel);
    }
}
