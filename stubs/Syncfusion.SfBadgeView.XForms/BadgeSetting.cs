// Stand-in for Syncfusion.XForms.BadgeView.BadgeSetting: how a badge looks and where it sits.
using Xamarin.Forms;

namespace Syncfusion.XForms.BadgeView
{
    public enum BadgeAlignment
    {
        Start,
        Center,
        End
    }

    /// <summary>The badge's look: Success green, Warning amber, Error red, None hidden.</summary>
    public enum BadgeType
    {
        None,
        Success,
        Warning,
        Error
    }

    public class BadgeSetting : BindableObject
    {
        public static readonly BindableProperty BadgeTypeProperty =
            BindableProperty.Create(nameof(BadgeType), typeof(BadgeType), typeof(BadgeSetting), BadgeType.Error);

        public static readonly BindableProperty BadgeAlignmentProperty =
            BindableProperty.Create(nameof(BadgeAlignment), typeof(BadgeAlignment), typeof(BadgeSetting), BadgeAlignment.Center);

        public static readonly BindableProperty FontSizeProperty =
            BindableProperty.Create(nameof(FontSize), typeof(double), typeof(BadgeSetting), 12d);

        public static readonly BindableProperty TextPaddingProperty =
            BindableProperty.Create(nameof(TextPadding), typeof(Thickness), typeof(BadgeSetting), new Thickness(5));

        public static readonly BindableProperty OffsetProperty =
            BindableProperty.Create(nameof(Offset), typeof(Point), typeof(BadgeSetting), Point.Zero);

        public BadgeType BadgeType
        {
            get => (BadgeType)GetValue(BadgeTypeProperty);
            set => SetValue(BadgeTypeProperty, value);
        }

        public BadgeAlignment BadgeAlignment
        {
            get => (BadgeAlignment)GetValue(BadgeAlignmentProperty);
            set => SetValue(BadgeAlignmentProperty, value);
        }

        public double FontSize
        {
            get => (double)GetValue(FontSizeProperty);
            set => SetValue(FontSizeProperty, value);
        }

        public Thickness TextPadding
        {
            get => (Thickness)GetValue(TextPaddingProperty);
            set => SetValue(TextPaddingProperty, value);
        }

        /// <summary>Shift of the badge from its place at the content's top corner.</summary>
        public Point Offset
        {
            get => (Point)GetValue(OffsetProperty);
            set => SetValue(OffsetProperty, value);
        }
    }
}
