using System.Linq;
using SOLVORO.Mobile.Core.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SOLVORO.Mobile.Core.Controls
{
    /// <summary>
    /// The "Add to Wallet" button of a wallet pass (PassFile). A press is reported to the tap
    /// gestures added to this view, as the platform's own pass button does.
    /// </summary>
    public class PasskitAddPassButton : ContentView
    {
        public static readonly BindableProperty PassFileProperty =
            BindableProperty.Create(nameof(PassFile), typeof(string), typeof(PasskitAddPassButton), null);

        public PasskitAddPassButton()
        {
            var button = new Button { Style = (Style)Application.Current.Resources["ButtonStyle"] };
            button.SetBinding(Button.TextProperty, new CustomLocalisationExtension { Text = "PasskitAddPassButton_Text" }.ProvideValue(null));
            button.Clicked += (sender, e) =>
            {
                foreach (var tap in GestureRecognizers.OfType<TapGestureRecognizer>())
                    tap.SendTapped(this);
            };
            Content = button;
        }

        public string PassFile
        {
            get => (string)GetValue(PassFileProperty);
            set => SetValue(PassFileProperty, value);
        }
    }
}
