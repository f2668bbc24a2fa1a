/*
 * Android label renderer that gives a WeatherIconLabel a typeface loaded from a .ttf file in the
 * app's Fonts assets folder.
 */
using Android.Content;
using SOLVORO.Mobile.Core.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace SOLVORO.Mobile.Droid.Renderers
{
    public class WeatherIconRenderer : LabelRenderer
    {
        public WeatherIconRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Label> e)
        {
            base.OnElementChanged(e);

            // Applies only on first attachment, when there is no old element, and only when the
            // label is a WeatherIconLabel; other labels keep their default font.
            if (e.OldElement == null && e.NewElement is WeatherIconLabel element)
            {
                Control.Typeface = Android.Graphics.Typeface.CreateFromAsset(Context.Assets,
                    $"Fonts/{WeatherIconLabel.FontName}.ttf");
            }
        }
    }
}
