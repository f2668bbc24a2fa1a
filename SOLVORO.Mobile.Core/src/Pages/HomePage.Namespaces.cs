// A namespace that HomePage names in a using directive, none of whose types it uses. It needs one type to exist.

namespace SOLVORO.Mobile.Core.DataTemplates
{
    internal static class NamespaceMarker { }
}
