// Stand-in for the Microsoft.AppCenter namespace: a page imports it but calls nothing from it.
namespace Microsoft.AppCenter
{
    internal static class NamespaceAnchor
    {
    }
}
