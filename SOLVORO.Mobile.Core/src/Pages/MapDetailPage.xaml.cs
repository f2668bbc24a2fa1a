/*
 * Code-behind for a Xamarin.Forms page whose XAML layout is compiled at build time; the
 * constructor only loads that layout.
 */
using SOLVORO.Mobile.Core.ViewModels.LocationMap;
using SOLVORO.Mobile.Core.Controls;
using SOLVORO.Mobile.Core.Dialogs;
using SOLVORO.Mobile.Core.Framework;
using SOLVORO.Mobile.Core.Services.Navigation;
using Microsoft.AppCenter;

using Xamarin.Forms;
using Xamarin.Forms.Maps;
using Xamarin.Forms.Xaml;
using SOLVORO.Mobile.Data.Model.Response;
using SOLVORO.Mobile.Core.Services;

namespace SOLVORO.Mobile.Core.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [XamlFilePath("Pages/LocationMap/MapDetailPage.xaml")]
    public partial class MapDetailPage : ContentPage
    {
        #region Constants
        const int ScrollMinLimit = 80;
        const int ScrollMaxLimit = 250;
        #endregion
        #region Constructors

        public MapDetailPage()
        {
            // Builds the controls declared in the XAML file. Any code that uses named elements
            // from that layout must run after this call.
            InitializeComponent();
        }
        #endregion
    }
}
