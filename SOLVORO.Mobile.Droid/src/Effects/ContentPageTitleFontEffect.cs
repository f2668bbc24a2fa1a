/*
 * Restyles the Android toolbar's text when the effect is attached. It resolves the navbar font
 * named in settings from the Forms application resources and loads that font from the app assets.
 * It then walks the toolbar's view tree and applies the typeface, 13sp size and all-caps to each
 * TextView inside. It returns without changes when the setting is empty, or when the resource is
 * missing or is not an OnPlatform<string>.
 */
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using SOLVORO.Mobile.Core.Helpers;
using Plugin.CurrentActivity;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Application = Android.App.Application;

namespace SOLVORO.Mobile.Droid.Effects
{
    public class ContentPageTitleFontEffect : PlatformEffect
    {
        protected override void OnAttached()
        {
            if (string.IsNullOrEmpty(Settings.NavbarFontFamily) || !Xamarin.Forms.Application.Current.Resources.ContainsKey(Settings.NavbarFontFamily))
            {
                return;
            }

            if (!(Xamarin.Forms.Application.Current.Resources[Settings.NavbarFontFamily] is OnPlatform<string> resources))
            {
                return;
            }

            var formsActivity = CrossCurrentActivity.Current.Activity;
            // The platform entry's value is expected in the form file#family, for example
            // Fonts.ttf#Family, so only Fonts.ttf is passed to CreateFromAsset as the asset path.
            var fontName = resources.Platforms.FirstOrDefault(a => a.Platform.Contains(Device.RuntimePlatform)).Value.ToString();
            Typeface font = Typeface.CreateFromAsset(formsActivity.Assets, fontName.Substring(0, fontName.IndexOf("#")));

            // The lookup targets the view whose id resource is named toolbar, not a single title
            // view, so every text child of the toolbar is styled.
            var titleTextViewId = formsActivity.Resources.GetIdentifier("toolbar", "id", formsActivity.PackageName);
            var titleTextView = formsActivity.FindViewById(titleTextViewId);

            SetTypefaceToAllTextViews(titleTextView, font);
        }

        /// <summary>
        /// Recurses depth first through ViewGroups, styling each TextView it reaches and leaving
        /// other leaf views unchanged.
        /// </summary>
        private void SetTypefaceToAllTextViews(Android.Views.View view, Typeface typeface)
        {
            if (view is ViewGroup)
            {
                var viewGroup = view as ViewGroup;

                for (int i = 0; i < viewGroup.ChildCount; i++)
                {
                    SetTypefaceToAllTextViews(viewGroup.GetChildAt(i), typeface);
                }
            }
            else if (view is TextView)
            {
                (view as TextView).Typeface = typeface;
                (view as TextView).TextSize = 13f;
                (view as TextView).SetAllCaps(true);
            }
        }

        protected override void OnDetached()
        {}
    }
}
