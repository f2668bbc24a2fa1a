/*
 * A Xamarin.Forms content page whose constructor only builds its XAML-declared components.
 */
using Xamarin.Forms;


namespace SOLVORO.Mobile.Core.Pages
{
    public partial class ProfilePage : ContentPage
    {
        public ProfilePage()
        {
            InitializeComponent();
        }
    }
}
