// Namespaces that ItineraryPage (and HomePage) name in a using directive, none of whose types they use.
// Each needs one type to exist.

namespace SOLVORO.Mobile.Core.Interfaces.Services
{
    internal static class NamespaceMarker { }
}

namespace SOLVORO.Mobile.Core.Pages.Tabs
{
    internal static class NamespaceMarker { }
}

namespace SOLVORO.Mobile.Core.Mvvm
{
    internal static class NamespaceMarker { }
}

namespace SOLVORO.Mobile.Core.Animations
{
    internal static class NamespaceMarker { }
}
