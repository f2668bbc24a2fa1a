// Stand-in for Syncfusion.XForms.TabView.SfTabItem: one tab, its header and its content.
using System;
using Xamarin.Forms;

namespace Syncfusion.XForms.TabView
{
    public class SfTabItem : View
    {
        public static readonly BindableProperty HeaderContentProperty =
            BindableProperty.Create(nameof(HeaderContent), typeof(View), typeof(SfTabItem), null, propertyChanged: OnViewChanged);

        public static readonly BindableProperty ContentProperty =
            BindableProperty.Create(nameof(Content), typeof(View), typeof(SfTabItem), null, propertyChanged: OnViewChanged);

        /// <summary>Raised when the header or the content is replaced, so the tab view shows the new one.</summary>
        internal event EventHandler ViewsChanged;

        /// <summary>What the tab's header shows.</summary>
        public View HeaderContent
        {
            get => (View)GetValue(HeaderContentProperty);
            set => SetValue(HeaderContentProperty, value);
        }

        /// <summary>What the tab view shows while this tab is selected.</summary>
        public View Content
        {
            get => (View)GetValue(ContentProperty);
            set => SetValue(ContentProperty, value);
        }

        private static void OnViewChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var item = (SfTabItem)bindable;
            item.ViewsChanged?.Invoke(item, EventArgs.Empty);
        }
    }
}
