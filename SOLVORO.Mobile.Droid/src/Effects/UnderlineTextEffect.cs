/*
 * Underlines the text of a native TextView control by setting the underline paint flag on attach.
 */
using Android.Graphics;
using SOLVORO.Mobile.Core.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace SOLVORO.Mobile.Droid.Effects
{
    public class UnderlineTextEffect : PlatformEffect
    {
        protected override void OnAttached()
        {
            if (Control is Android.Widget.TextView control)
            {
                // The OR keeps the flags already set, and detaching does not clear this flag.
                control.PaintFlags |= PaintFlags.UnderlineText;
            }
        }

        protected override void OnDetached()
        { }
    }
}
