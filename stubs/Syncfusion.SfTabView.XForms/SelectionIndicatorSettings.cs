// Stand-in for Syncfusion.XForms.TabView.SelectionIndicatorSettings: the line that marks the selected tab's header.
using Xamarin.Forms;

namespace Syncfusion.XForms.TabView
{
    public enum SelectionIndicatorPosition
    {
        Top,
        Bottom,
        Fill
    }

    public class SelectionIndicatorSettings : BindableObject
    {
        public static readonly BindableProperty ColorProperty =
            BindableProperty.Create(nameof(Color), typeof(Color), typeof(SelectionIndicatorSettings), Color.Accent);

        public static readonly BindableProperty PositionProperty =
            BindableProperty.Create(nameof(Position), typeof(SelectionIndicatorPosition), typeof(SelectionIndicatorSettings), SelectionIndicatorPosition.Bottom);

        public static readonly BindableProperty StrokeThicknessProperty =
            BindableProperty.Create(nameof(StrokeThickness), typeof(double), typeof(SelectionIndicatorSettings), 2d);

        public Color Color
        {
            get => (Color)GetValue(ColorProperty);
            set => SetValue(ColorProperty, value);
        }

        public SelectionIndicatorPosition Position
        {
            get => (SelectionIndicatorPosition)GetValue(PositionProperty);
            set => SetValue(PositionProperty, value);
        }

        public double StrokeThickness
        {
            get => (double)GetValue(StrokeThicknessProperty);
            set => SetValue(StrokeThicknessProperty, value);
        }
    }
}
