using Android.Content;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Android.Widget;
using SOLVORO.Mobile.Core.Controls;

namespace SOLVORO.Mobile.Droid.Renderers
{
    public class CustomPickerRenderer : PickerRenderer      
    {
        public CustomPickerRenderer(Context context):base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Picker> e)
        {
            base.OnElementChanged(e);

            // This also runs when only OldElement is set. NewElement is then null, and so is
            // element.
            if (e.OldElement != null || e.NewElement != null)            

            {
                // This assumes the Picker is a CustomPicker. Any other type gives null, and the
                // next line throws.
                var element = e.NewElement as CustomPicker;

                Control.SetHintTextColor(element.PlaceholderColor.ToAndroid());

                Control.Hint = element.Placeholder;
            }
        }
    }
}
