// Stand-in for the Xamarin.CommunityToolkit.UI.Views namespace: pages import it but call nothing from it.
namespace Xamarin.CommunityToolkit.UI.Views
{
    internal static class NamespaceAnchor
    {
    }
}
