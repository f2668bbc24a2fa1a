/*
 * Reusable content view exposing a bindable Text property that bindings or XAML can set.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SOLVORO.Mobile.Core.Controls
{
    public partial class WidgetHeader : ContentView
    {
        public WidgetHeader()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Defaults to an empty string; one-way binding means the view reads its source but never
        /// writes back.
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableProperty.Create("Text", typeof(string), typeof(WidgetHeader), "", BindingMode.OneWay);

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }
    }
}
