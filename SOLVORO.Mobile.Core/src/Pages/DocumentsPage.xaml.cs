/*
 * Page for documents that asks its DocumentsViewModel binding context to refresh its data each
 * time the page appears, and gives a tapped upload-document row brief visual feedback.
 */
using SOLVORO.Mobile.Core.ViewModels;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SOLVORO.Mobile.Core.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DocumentsPage : ContentPage
    {
        public DocumentsPage()
        {
            InitializeComponent();

            // remove back button text
            NavigationPage.SetBackButtonTitle(this, "");
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // Skips the refresh when no binding context is set or it is of another type.
            if (!(BindingContext is DocumentsViewModel vm))
                return;

            await vm.RefreshData();
        }

        private async void OnUploadDocumentTapped(object sender, EventArgs e)
        {
            var stackLayout = sender as StackLayout;
            // Keeps the original color so the row returns to it after the 100 ms dim-gray flash.
            var oldBackgroundColor = stackLayout.BackgroundColor;
            stackLayout.BackgroundColor = Color.DimGray;
            await Task.Delay(100);
            stackLayout.BackgroundColor = oldBackgroundColor;
        }
    }
}
