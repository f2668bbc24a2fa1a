/*
 * Xamarin.Forms content page whose layout comes entirely from its paired XAML markup.
 */
namespace SOLVORO.Mobile.Core.Pages.HostCheckin
{
    using Xamarin.CommunityToolkit.UI.Views;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    public partial class HostGroupCheckinPage : ContentPage
    {
        public HostGroupCheckinPage()
        {
            // Builds the XAML-declared controls; named elements are null before this call.
            InitializeComponent();
        }
    }
}
