// Stand-in for Acr.UserDialogs (UserDialogs.Instance): alerts and action sheets go through the main page's DisplayAlert/DisplayActionSheet.
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Acr.UserDialogs
{
    /// <summary>
    /// Shows dialogs on <see cref="Application.MainPage"/>, so the platform (on a phone, or the device here)
    /// shows them and reports the answer.
    /// </summary>
    public class UserDialogs
    {
        public static UserDialogs Instance { get; } = new UserDialogs();

        /// <summary>Start-up hook that takes the current activity; the Forms dialogs need nothing from it.</summary>
        public static void Init(object activity)
        {
        }

        /// <summary>Shows an alert with one button and completes when it is dismissed.</summary>
        public Task AlertAsync(string message, string title = null, string okText = null)
        {
            return Device.InvokeOnMainThreadAsync(() => Application.Current.MainPage.DisplayAlert(title, message, okText ?? "OK"));
        }

        /// <summary>
        /// Shows the sheet and runs the action of the option picked. Disposing the result drops the sheet:
        /// an answer that comes later runs nothing.
        /// </summary>
        public IDisposable ActionSheet(ActionSheetConfig config)
        {
            var handle = new ActionSheetHandle();
            Device.BeginInvokeOnMainThread(async () =>
            {
                var buttons = config.Options.Select(o => o.Text).ToArray();
                var picked = await Application.Current.MainPage.DisplayActionSheet(config.Title, null, null, buttons);
                if (!handle.IsDisposed)
                {
                    config.Options.FirstOrDefault(o => o.Text == picked)?.Action?.Invoke();
                }
            });
            return handle;
        }

        private sealed class ActionSheetHandle : IDisposable
        {
            public bool IsDisposed { get; private set; }

            public void Dispose() => IsDisposed = true;
        }
    }
}
