/*
 * Xamarin.Forms list cell whose layout comes from paired XAML, compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SOLVORO.Mobile.Core.Pages.Chat
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OutgoingFileMessageTemplate : ViewCell
    {
        public OutgoingFileMessageTemplate()
        {
            // Builds the XAML views; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
