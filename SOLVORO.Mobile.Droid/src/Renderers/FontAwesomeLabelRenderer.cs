/*
 * Android label renderer that replaces a FontAwesomeLabel's typeface with an .otf font loaded from
 * the app assets, choosing the file from the label's Weight.
 */
using Android.Content;
using SOLVORO.Mobile.Core.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace SOLVORO.Mobile.Droid.Renderers
{
    public class FontAwesomeLabelRenderer : LabelRenderer
    {
        public FontAwesomeLabelRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Label> e)
        {
            base.OnElementChanged(e);

            // Runs only on first attachment and only for FontAwesomeLabel. The path is
            // Fonts/{base}-{Weight}.otf, so each Weight value needs an asset with that exact name.
            if (e.OldElement == null && e.NewElement is FontAwesomeLabel element)
            {
                Control.Typeface = Android.Graphics.Typeface.CreateFromAsset(Context.Assets,
                    $"Fonts/{FontAwesomeLabel.FontAwesomeBaseFileName}-{element.Weight}.otf");
            }
        }
    }
}
