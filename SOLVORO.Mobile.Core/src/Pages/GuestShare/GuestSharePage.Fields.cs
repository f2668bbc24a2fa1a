using SOLVORO.Mobile.Core.Controls;
using Xamarin.Forms;

namespace SOLVORO.Mobile.Core.Pages.GuestShare
{
    /// <summary>
    /// The fields the code-built layout (GuestSharePage.Layout.cs) sets: the navigation-bar title view and the
    /// e-mail entry.
    /// </summary>
    public partial class GuestSharePage
    {
        new CustomTitleView Title;

        Entry Email;
    }
}
