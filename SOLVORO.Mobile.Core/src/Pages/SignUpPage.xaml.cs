/*
 * Builds the sign-up page from its XAML markup, hiding any enclosing navigation bar.
 */
namespace SOLVORO.Mobile.Core.Pages
{
    using Xamarin.Forms;

    public partial class SignUpPage : ContentPage
    {
        public SignUpPage()
        {
			NavigationPage.SetHasNavigationBar(this, false);
			InitializeComponent();
            
        }
    }
}
