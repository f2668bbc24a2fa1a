/*
 * Code-behind for a page whose XAML is compiled at build time; the constructor only builds that
 * markup.
 */
using System.CodeDom.Compiler;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SOLVORO.Mobile.Core.Pages.Documents
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UploadMediaPage : ContentPage
    {
        public UploadMediaPage()
        {
            // Builds the XAML-defined elements; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
