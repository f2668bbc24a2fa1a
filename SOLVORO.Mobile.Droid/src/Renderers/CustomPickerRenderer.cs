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

            // This runs only when NewElement is set and is a CustomPicker.
            if (e.NewElement is CustomPicker)            

            {
                // The check above ensures the Picker is a CustomPicker.
                var element = e.NewElement as CustomPicker;

                Control.SetHintTextColor(element.PlaceholderColor.ToAndroid());

                Control.Hint = element.Placeholder;
            }
        }
    }
}
