/*
 * Defines an Android platform effect for Xamarin.Forms list views, which exposes the effect's
 * control as a native ListView through a casting property.
 */
using Android.Widget;
using SOLVORO.Mobile.Core.Effects;
using Xamarin.Forms;
using Android.Views;
using Xamarin.Forms.Platform.Android;

namespace SOLVORO.Mobile.Droid.Effects
{
    /// <summary>
    /// Xamarin.Forms calls OnAttached when the effect is added to an element's native control and
    /// OnDetached when it is removed.
    /// </summary>
    public class NoScrollListViewEffect : PlatformEffect
    {
        /// <summary>
        /// Null when the control is not an Android ListView.
        /// </summary>
        private Android.Widget.ListView _NativeList => Control as Android.Widget.ListView;

        protected override void OnAttached()
        {
            var nativeList = _NativeList;
        }

        protected override void OnDetached()
        {
        }
    }
}
