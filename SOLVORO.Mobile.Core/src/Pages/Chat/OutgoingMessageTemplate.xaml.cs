/*
 * Provides a ViewCell whose content comes from its paired XAML, compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SOLVORO.Mobile.Core.Pages.Chat
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OutgoingMessageTemplate : ViewCell
    {
        public OutgoingMessageTemplate()
        {
            // Loads the XAML-defined view, so this call must precede any use of named elements.
            InitializeComponent();
        }
    }
}
