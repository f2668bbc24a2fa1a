// Stand-in for the Xamarin.CommunityToolkit.Extensions namespace: pages import it but call nothing from it.
namespace Xamarin.CommunityToolkit.Extensions
{
    internal static class NamespaceAnchor
    {
    }
}
