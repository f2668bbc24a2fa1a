/*
 * Xamarin.Forms ContentView whose compiled XAML is loaded on construction.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SOLVORO.Mobile.Core.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoadingView : ContentView
    {
        public LoadingView()
        {
            // Skipping this leaves the view without its XAML content.
            this.InitializeComponent();
        }
    }
}
