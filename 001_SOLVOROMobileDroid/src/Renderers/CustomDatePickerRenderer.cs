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

            // This also runs when only OldElement is set. NewElement is then null, and so is
            // element.
            if (e.OldElement != null || e.NewElement != null)

            {
                // This assumes a CustomDatePicker. A plain DatePicker gives null here, and the
                // next line throws.
                var element = e.NewElement as CustomDatePicker;

                Control.SetHintTextColor(element.PlaceholderColor.ToAndroid());

                Control.Hint = element.Placeholder;
            }
        }
    }
}
