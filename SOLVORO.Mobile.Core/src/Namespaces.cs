// Namespaces that CompleteSignUpPage names in a using directive, none of whose types it uses.
// Each needs one type to exist.

namespace SOLVORO.Mobile.Core.Configuration
{
    internal static class NamespaceMarker { }
}

namespace SOLVORO.Mobile.Core.Constants.Navigation.App
{
    internal static class NamespaceMarker { }
}

namespace SOLVORO.Mobile.Core.Services.Interfaces.Platform
{
    internal static class NamespaceMarker { }
}

namespace SOLVORO.Mobile.Core.ViewModels.Tour
{
    internal static class NamespaceMarker { }
}
