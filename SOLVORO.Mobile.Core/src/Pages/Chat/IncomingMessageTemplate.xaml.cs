/*
 * Code-behind for a ViewCell whose layout comes from its paired XAML, compiled at build time.
 */
using Syncfusion.XForms.Border;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SOLVORO.Mobile.Core.Pages.Chat
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IncomingMessageTemplate : ViewCell
    {
        public IncomingMessageTemplate()
        {
            // Builds the XAML-defined views; named elements are null until this runs.
            InitializeComponent();
        }
    }
}
