/*
 * Gives a Xamarin.Forms content page a constructor that loads its XAML markup, compiled at build
 * time.
 */
using SOLVORO.Mobile.Core.DataTemplates;
using SOLVORO.Mobile.Core.Enumerations;
using SOLVORO.Mobile.Core.ViewModels.Surveys;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.CommunityToolkit.Extensions;

namespace SOLVORO.Mobile.Core.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SurveysPage : ContentPage
    {
        public SurveysPage()
        {
            // Builds the page from its markup; elements named in the markup are unset until this
            // call runs.
            InitializeComponent();
        }
    }
}
