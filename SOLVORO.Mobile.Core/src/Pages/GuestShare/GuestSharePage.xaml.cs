/*
 * Code-behind for a Xamarin.Forms content page; the constructor only loads the layout declared in
 * the page's XAML.
 */
using SOLVORO.Mobile.Core.Constants;
using SOLVORO.Mobile.Core.Helpers;
using SOLVORO.Mobile.Core.Services.RESTClient;
using Syncfusion.SfPdfViewer.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SOLVORO.Mobile.Core.Pages.GuestShare
{
    public partial class GuestSharePage : ContentPage
    {
        public GuestSharePage()
        {
            // Named XAML elements stay null until this call creates them.
            InitializeComponent();
        }
    }
}
