/*
 * Sets the keyboard action key to Next on EntryMoveNextControl entries that have a NextEntry, and
 * makes pressing it call the control's OnNext. All other elements are left as they are.
 */
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using SOLVORO.Mobile.Core.Controls;
using Android.Widget;
using Android.Views.InputMethods;

namespace SOLVORO.Mobile.Droid.Effects
{
    public class EntryMoveNextEffect : PlatformEffect
    {
        protected override void OnAttached()
        {
            var view = Element;
            var xfControl = view as EntryMoveNextControl;

            if (xfControl == null) return;
            if(xfControl.NextEntry == null) return;

            var control = (EditText)Control;
            control.ImeOptions = ImeAction.Next;

            control.EditorAction += (sender, args) =>
            {
                xfControl.OnNext();
            };
        }

        protected override void OnDetached()
        {
        }
    }
}
