/*
 * Code-behind for a Xamarin.Forms content page whose constructor just loads its XAML layout.
 */
using Syncfusion.SfChat.XForms;
using Xamarin.Forms;

namespace SOLVORO.Mobile.Core.Pages.HostChat
{
    public partial class HostChatPage : ContentPage
    {
        public HostChatPage()
        {
            InitializeComponent();
        }
    }
}
