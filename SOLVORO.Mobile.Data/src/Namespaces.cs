// Namespaces that files name in a using directive but whose former types now live elsewhere
// (BaseEntity in SOLVORO.Mobile.Data.Entity, AppDbContext in SOLVORO.Mobile.Data). Each needs
// one type to exist.

namespace OA.Mobile.Framework.Data
{
    internal static class NamespaceMarker { }
}

namespace SOLVORO.Mobile.Data.Context
{
    internal static class NamespaceMarker { }
}

namespace SOLVORO.Mobile.Data.Models
{
    internal static class NamespaceMarker { }
}

namespace SOLVORO.Mobile.Data.Model.Response
{
    internal static class NamespaceMarker { }
}

namespace SOLVORO.Mobile.Data.Interfaces.Auth
{
    internal static class NamespaceMarker { }
}

namespace SOLVORO.Mobile.Data.Entity.Interface
{
    internal static class NamespaceMarker { }
}
