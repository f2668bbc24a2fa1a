using Android.Content;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Android.Widget;
using SOLVORO.Mobile.Core.Controls;

namespace SOLVORO.Mobile.Droid.Renderers
{
    public class CustomDatePickerRenderer : DatePickerRenderer       
    {
        public CustomDatePickerRenderer(Context context):base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.DatePicker> e)
        {
            base.OnElementChanged(e);

            // This runs only when NewElement is a CustomDatePicker, so element is never null.
            if (e.NewElement is CustomDatePicker)

            {
                // The check above guarantees a CustomDatePicker here.
                var element = e.NewElement as CustomDatePicker;

                Control.SetHintTextColor(element.PlaceholderColor.ToAndroid());

                Control.Hint = element.Placeholder;
            }
        }
    }
}
