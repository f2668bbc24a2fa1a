/*
 * Connects the check-in page to its supplied view model: it becomes the binding context and
 * receives the page's success handler before the XAML loads.
 */
using SOLVORO.Mobile.Core.ViewModels;
using Xamarin.Forms;

namespace SOLVORO.Mobile.Core.Pages.HostCheckin
{
    public partial class HostCheckinPage : ContentPage
    {
        #region Constructor

        public HostCheckinPage(HostCheckinViewModel viewModel)
        {
            BindingContext = viewModel;
            viewModel.OnCheckinSuccessful = onCheckinSuccessful;
            InitializeComponent();
        }

        #endregion
    }
}
