/*
 * Code-behind for a Xamarin.Forms ViewCell whose layout is defined in its compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SOLVORO.Mobile.Core.Pages.Chat
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IncomingFileMessageTemplate : ViewCell
    {
        public IncomingFileMessageTemplate()
        {
            // Builds the XAML-declared controls; they are not available before this call.
            InitializeComponent();
        }
    }
}
