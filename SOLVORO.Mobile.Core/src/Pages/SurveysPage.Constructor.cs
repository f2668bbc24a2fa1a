/*
 * Builds the surveys page from its compiled XAML and binds it to a new SurveysViewModel.
 */
using SOLVORO.Mobile.Core.ViewModels.Surveys;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SOLVORO.Mobile.Core.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SurveysPage : ContentPage
    {
        public SurveysPage()
        {
            InitializeComponent();

            // Each page instance creates its own view model, so separate pages share no survey
            // state.
            BindingContext = new SurveysViewModel();
        }
    }
}
