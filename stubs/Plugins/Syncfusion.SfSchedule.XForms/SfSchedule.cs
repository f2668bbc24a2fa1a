// Stand-in for the Syncfusion.SfSchedule.XForms namespace: ItineraryPage imports it but calls nothing from it.
namespace Syncfusion.SfSchedule.XForms
{
    internal static class NamespaceAnchor
    {
    }
}
