/*
 * Relays a signature pad's state to the bound view model: each change sets whether a signature
 * exists, and completing encodes the drawing as a Base64 PNG, stores it, then runs the complete
 * command if allowed. Leaving the page hides the five action buttons.
 */
using System;
using SOLVORO.Mobile.Core.Helpers;
using SOLVORO.Mobile.Core.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SOLVORO.Mobile.Core.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TicketDetailPage : ContentPage
    {
        /// <summary>
        /// Null when the binding context is another type, so the handlers below would then throw.
        /// </summary>
        TicketDetailViewModel ViewModel => BindingContext as TicketDetailViewModel;
        public TicketDetailPage()
        {
            InitializeComponent();
        }

        protected override void OnDisappearing()
        {
            ApproveButton.IsVisible = false;
            RejectButton.IsVisible = false;
            AssignButton.IsVisible = false;
            UnassignButton.IsVisible = false;
            CompleteButton.IsVisible = false;

            base.OnDisappearing();
        }

        private void SignatureChanged(object sender, EventArgs e)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                ViewModel.HasSignature = !signatureView.IsBlank;
            });
        }

        async void CompleteButtonClicked(object sender, EventArgs e)
        {
            try
            {
                // Black strokes on a white background; the stream is disposed once its bytes are
                // read.
                using (var bitmap = await signatureView.GetImageStreamAsync(SignaturePad.Forms
                    .SignatureImageFormat.Png, Color.Black, Color.White, 1, true, true))
                {
                    var imageBytes = StreamHelper.ReadFully(bitmap);
                    var encodedSignature = Convert.ToBase64String(imageBytes);

                    Device.BeginInvokeOnMainThread(() =>
                    {
                        ViewModel.Signature = encodedSignature;

                        // Signature is set first so it is in place when the command runs.
                        if (ViewModel.CompleteCommand.CanExecute(null))
                            ViewModel.CompleteCommand.Execute(null);
                    });
                }
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception);
                throw;
            }
        }
    }
}
