/*
 * Code-behind for a content view whose layout is declared in compiled XAML and loaded on
 * construction.
 */
using System.Runtime.CompilerServices;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SOLVORO.Mobile.Core.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AccommodationArrangementView : ContentView
    {
        public AccommodationArrangementView()
        {
            // Builds the XAML-declared children, so named elements can be used only after this
            // call.
            InitializeComponent();
        }
    }
}
