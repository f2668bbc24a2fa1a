using System.Threading.Tasks;
using Xamarin.Forms;

namespace SOLVORO.Mobile.Core.Services
{
    /// <summary>
    /// Shows alerts over the current main page.
    /// </summary>
    public class DialogService : IDialogService
    {
        public Task ShowAlertAsync(string message, string title, string buttonLabel)
        {
            return Application.Current.MainPage.DisplayAlert(title, message, buttonLabel);
        }
    }
}
