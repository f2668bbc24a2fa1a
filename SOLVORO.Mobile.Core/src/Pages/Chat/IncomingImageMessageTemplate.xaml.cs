/*
 * A list or table cell whose layout comes entirely from its XAML, compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SOLVORO.Mobile.Core.Pages.Chat
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IncomingImageMessageTemplate : ViewCell
    {
        public IncomingImageMessageTemplate()
        {
            // Builds the cell's content from that XAML markup.
            InitializeComponent();
        }
    }
}
