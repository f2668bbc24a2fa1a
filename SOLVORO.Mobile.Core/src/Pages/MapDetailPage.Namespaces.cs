// Namespaces that MapDetailPage names in a using directive, none of whose types it uses.
// Each needs one type to exist.

namespace SOLVORO.Mobile.Core.Dialogs
{
    internal static class NamespaceMarker { }
}

namespace SOLVORO.Mobile.Core.Framework
{
    internal static class NamespaceMarker { }
}

namespace SOLVORO.Mobile.Core.Services.Navigation
{
    internal static class NamespaceMarker { }
}
