// Stand-in for Syncfusion.XForms.ProgressBar.SfCircularProgressBar: a ContentView that shows its Content and keeps the progress values.
using Xamarin.Forms;

namespace Syncfusion.XForms.ProgressBar
{
    /// <summary>
    /// A circular progress bar; the ring itself is not drawn off-device, its Content (e.g. a percentage label) is.
    /// </summary>
    public class SfCircularProgressBar : ContentView
    {
        public static readonly BindableProperty TrackColorProperty =
            BindableProperty.Create(nameof(TrackColor), typeof(Color), typeof(SfCircularProgressBar), Color.Default);

        public static readonly BindableProperty IsIndeterminateProperty =
            BindableProperty.Create(nameof(IsIndeterminate), typeof(bool), typeof(SfCircularProgressBar), false);

        public static readonly BindableProperty ProgressColorProperty =
            BindableProperty.Create(nameof(ProgressColor), typeof(Color), typeof(SfCircularProgressBar), Color.Default);

        public static readonly BindableProperty ProgressProperty =
            BindableProperty.Create(nameof(Progress), typeof(double), typeof(SfCircularProgressBar), 0d);

        public Color TrackColor
        {
            get => (Color)GetValue(TrackColorProperty);
            set => SetValue(TrackColorProperty, value);
        }

        public bool IsIndeterminate
        {
            get => (bool)GetValue(IsIndeterminateProperty);
            set => SetValue(IsIndeterminateProperty, value);
        }

        public Color ProgressColor
        {
            get => (Color)GetValue(ProgressColorProperty);
            set => SetValue(ProgressColorProperty, value);
        }

        /// <summary>Progress in percent (0–100).</summary>
        public double Progress
        {
            get => (double)GetValue(ProgressProperty);
            set => SetValue(ProgressProperty, value);
        }
    }
}
