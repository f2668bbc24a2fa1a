/*
 * Xamarin.Forms page whose constructor only loads its XAML layout.
 */
using Xamarin.Forms;

namespace SOLVORO.Mobile.Core.Pages.Itinerary
{
	public partial class AddActivityPage : ContentPage
	{
		public AddActivityPage()
		{
			// Builds the XAML-defined content; named elements stay unset until this runs.
			InitializeComponent();
		}
	}
}
