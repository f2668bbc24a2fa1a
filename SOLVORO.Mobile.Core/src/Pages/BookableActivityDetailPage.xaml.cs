/*
 * Code-behind for a XAML content page; its constructor only loads the compiled markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SOLVORO.Mobile.Core.Pages
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class BookableActivityDetailPage : ContentPage
	{
		public BookableActivityDetailPage()
		{
			// Builds the XAML-declared controls; named elements stay null until this runs.
			InitializeComponent ();
		}
	}
}
