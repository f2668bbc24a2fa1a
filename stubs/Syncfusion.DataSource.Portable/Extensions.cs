// Stand-in for the Syncfusion.DataSource.Extensions namespace: HomePage imports it but calls nothing from it.
namespace Syncfusion.DataSource.Extensions
{
    internal static class NamespaceAnchor
    {
    }
}
