/*
 * Constructs the page and loads its XAML layout, which is compiled at build time.
 */
using SOLVORO.Mobile.Core.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SOLVORO.Mobile.Core.Controls.Itinerary
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ItineraryListPage
    {
        public ItineraryListPage()
        {
            // Elements named in the XAML stay null until this call has run.
            InitializeComponent();
        }
    }
}
