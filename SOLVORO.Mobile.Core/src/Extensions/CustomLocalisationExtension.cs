using System;
using SOLVORO.Mobile.Core.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SOLVORO.Mobile.Core.Extensions
{
    /// <summary>
    /// Gives a localised text as a binding, usable from XAML as {i18n:CustomLocalisation Text=Key}
    /// and from code with a null service provider.
    /// </summary>
    [ContentProperty(nameof(Text))]
    public class CustomLocalisationExtension : IMarkupExtension<BindingBase>
    {
        public string Text { get; set; }

        public BindingBase ProvideValue(IServiceProvider serviceProvider)
        {
            return new Binding(Binding.SelfPath, BindingMode.OneWay, source: LocalisationHelper.TryGetLocalisedTextForKey(Text));
        }

        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider)
        {
            return ProvideValue(serviceProvider);
        }
    }
}
