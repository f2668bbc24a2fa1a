/*
 * Tints a picker's native EditText background, which draws its underline, with the color from
 * LineColorEffect. The tint is applied once on attach and again whenever that line color property
 * changes.
 */
using Android.Widget;
using SOLVORO.Mobile.Core.Effects;
using System;
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace SOLVORO.Mobile.Droid.Effects
{
    public class PickerLineColorEffect : PlatformEffect
    {
        EditText control;

        protected override void OnAttached()
        {
            try
            {
                // If the native control is not an EditText, this is null, and the resulting
                // failure in UpdateLineColor is swallowed.
                control = Control as EditText;
                UpdateLineColor();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Cannot set property on attached control. Error: {0}", ex.Message);
            }
        }

        protected override void OnDetached()
        {
            control = null;
        }

        protected override void OnElementPropertyChanged(PropertyChangedEventArgs args)
        {
            if (args.PropertyName == LineColorEffect.LineColorProperty.PropertyName)
            {
                UpdateLineColor();
            }
        }

        void UpdateLineColor()
        {
            try
            {
                // SrcAtop keeps the drawable's shape and paints it in the line color.
                control.Background.SetColorFilter(LineColorEffect.GetLineColor(Element).ToAndroid(), Android.Graphics.PorterDuff.Mode.SrcAtop);
            }
            catch (Exception)
            {
            }
        }
    }
}
