// Stand-in for Xamarin.FormsMaps: the start-up hook MainActivity calls; off-device there is no map renderer to register.
namespace Xamarin
{
    public static class FormsMaps
    {
        /// <summary>Registers the map renderer with the activity; the stand-in Map needs none.</summary>
        public static void Init(object activity, object bundle)
        {
        }
    }
}
