// Stand-in for Syncfusion.XForms.BadgeView.SfBadgeView: shows its Content with a badge label over the top corner.
using System.ComponentModel;
using Xamarin.Forms;

namespace Syncfusion.XForms.BadgeView
{
    /// <summary>
    /// A grid holding <see cref="Content"/> and, over its top corner, a label with <see cref="BadgeText"/>
    /// styled by <see cref="BadgeSettings"/>. The badge is hidden while the text is empty or the type is None.
    /// </summary>
    [ContentProperty(nameof(Content))]
    public class SfBadgeView : Grid
    {
        public static readonly BindableProperty ContentProperty =
            BindableProperty.Create(nameof(Content), typeof(View), typeof(SfBadgeView), null,
                propertyChanged: (b, o, n) => ((SfBadgeView)b).OnContentChanged((View)o, (View)n));

        public static readonly BindableProperty BadgeTextProperty =
            BindableProperty.Create(nameof(BadgeText), typeof(string), typeof(SfBadgeView), null,
                propertyChanged: (b, o, n) => ((SfBadgeView)b).UpdateBadge());

        public static readonly BindableProperty BadgeSettingsProperty =
            BindableProperty.Create(nameof(BadgeSettings), typeof(BadgeSetting), typeof(SfBadgeView), null,
                propertyChanged: (b, o, n) => ((SfBadgeView)b).OnBadgeSettingsChanged((BadgeSetting)o, (BadgeSetting)n));

        private readonly Label _badge = new Label { VerticalOptions = LayoutOptions.Start, TextColor = Color.White };

        public SfBadgeView()
        {
            Children.Add(_badge);
            UpdateBadge();
        }

        public View Content
        {
            get => (View)GetValue(ContentProperty);
            set => SetValue(ContentProperty, value);
        }

        public string BadgeText
        {
            get => (string)GetValue(BadgeTextProperty);
            set => SetValue(BadgeTextProperty, value);
        }

        public BadgeSetting BadgeSettings
        {
            get => (BadgeSetting)GetValue(BadgeSettingsProperty);
            set => SetValue(BadgeSettingsProperty, value);
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            if (BadgeSettings != null)
            {
                SetInheritedBindingContext(BadgeSettings, BindingContext);
            }
        }

        private void OnContentChanged(View oldContent, View newContent)
        {
            if (oldContent != null)
            {
                Children.Remove(oldContent);
            }

            if (newContent != null)
            {
                // Under the badge.
                Children.Insert(0, newContent);
            }
        }

        private void OnBadgeSettingsChanged(BadgeSetting oldSettings, BadgeSetting newSettings)
        {
            if (oldSettings != null)
            {
                oldSettings.PropertyChanged -= OnBadgeSettingPropertyChanged;
            }

            if (newSettings != null)
            {
                SetInheritedBindingContext(newSettings, BindingContext);
                newSettings.PropertyChanged += OnBadgeSettingPropertyChanged;
            }

            UpdateBadge();
        }

        private void OnBadgeSettingPropertyChanged(object sender, PropertyChangedEventArgs e) => UpdateBadge();

        private void UpdateBadge()
        {
            var settings = BadgeSettings ?? new BadgeSetting();
            _badge.Text = BadgeText;
            _badge.IsVisible = !string.IsNullOrEmpty(BadgeText) && settings.BadgeType != BadgeType.None;
            _badge.FontSize = settings.FontSize;
            _badge.Padding = settings.TextPadding;
            _badge.TranslationX = settings.Offset.X;
            _badge.TranslationY = settings.Offset.Y;
            _badge.HorizontalOptions = settings.BadgeAlignment == BadgeAlignment.Start ? LayoutOptions.Start
                : settings.BadgeAlignment == BadgeAlignment.End ? LayoutOptions.End
                : LayoutOptions.Center;
            _badge.BackgroundColor = settings.BadgeType == BadgeType.Success ? Color.Green
                : settings.BadgeType == BadgeType.Warning ? Color.Orange
                : Color.Red;
        }
    }
}
