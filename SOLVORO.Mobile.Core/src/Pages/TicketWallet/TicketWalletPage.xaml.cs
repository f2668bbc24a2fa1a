/*
 * Each time the page appears it refreshes its TicketWalletPageViewModel, and a tap asks that view
 * model to add to the wallet.
 */
using System;
using SOLVORO.Mobile.Core.ViewModels.TicketWallet;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SOLVORO.Mobile.Core.Pages.TicketWallet
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TicketWalletPage : ContentPage
    {
        public TicketWalletPage()
        {
            InitializeComponent();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // Any other binding context, or none, skips the refresh.
            if (BindingContext is TicketWalletPageViewModel vm)
            {
                await vm.RefreshData();
            }
        }
        private async void TapGestureRecognizer_OnTapped(object sender, EventArgs e)
        {
            // Taps do nothing until this view model is bound.
            if (BindingContext is TicketWalletPageViewModel vm)
            {
                await vm.AddToWalletAsync();
            }
        }
    }
}
