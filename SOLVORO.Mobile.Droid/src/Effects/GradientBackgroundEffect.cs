/*
 * Sets a vertical gradient as the native background, running top to bottom from the element's
 * start color to its end color as read from the GradientEffect attached properties. The drawable
 * is built only when Width or Height changes, not when the effect is attached. It goes on the
 * native control if there is one, otherwise on its container.
 */
using System;
using System.ComponentModel;
using Android.Graphics.Drawables;
using SOLVORO.Mobile.Core.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Color = Xamarin.Forms.Color;

namespace SOLVORO.Mobile.Droid.Effects
{
    class GradientBackgroundEffect : PlatformEffect
    {
        protected override void OnElementPropertyChanged(PropertyChangedEventArgs args)
        {
            base.OnElementPropertyChanged(args);

            if (!(Element is VisualElement))
                return;

            if (args.PropertyName == "Width" || args.PropertyName == "Height")
            {
                try
                {
                    Color startColor = GradientEffect.GetStartColor(Element);
                    Color endColor = GradientEffect.GetEndColor(Element);

                    GradientDrawable gd = new GradientDrawable(
                        GradientDrawable.Orientation.TopBottom, new int[] { startColor.ToAndroid(), endColor.ToAndroid() });

                    if (Control != null)
                    {
                        Control.SetBackground(gd);
                    }
                    else if (Container != null)
                    {
                        Container.SetBackground(gd);
                    }
                }
                catch (Exception ex)
                {
                    // The message is logged and the exception is rethrown, so the failure still
                    // reaches the caller.
                    System.Console.WriteLine($"Failed to attach GradientBackgroundEffect: {ex.Message}");
                    throw;
                }
            }
        }

        /// <summary>
        /// Empty because size changes drive the painting.
        /// </summary>
        protected override void OnAttached()
        {
        }

        protected override void OnDetached()
        {
        }
    }
}
