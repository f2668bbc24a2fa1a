// Stand-in for ZXing.Net.Mobile.Forms.ZXingScannerView: a camera-less scanner view; the device hands it what the camera sees.
using System.Windows.Input;
using Xamarin.Forms;
using ZXing.Mobile;

namespace ZXing.Net.Mobile.Forms
{
    /// <summary>
    /// A barcode scanner view. While it is scanning and analyzing, <see cref="RaiseScanResult"/> delivers a decoded
    /// code: it sets <see cref="Result"/>, raises <see cref="OnScanResult"/> and runs <see cref="ScanResultCommand"/>.
    /// </summary>
    public class ZXingScannerView : View
    {
        public delegate void ScanResultDelegate(Result result);

        public static readonly BindableProperty OptionsProperty =
            BindableProperty.Create(nameof(Options), typeof(MobileBarcodeScanningOptions), typeof(ZXingScannerView));

        public static readonly BindableProperty IsScanningProperty =
            BindableProperty.Create(nameof(IsScanning), typeof(bool), typeof(ZXingScannerView), false);

        public static readonly BindableProperty IsAnalyzingProperty =
            BindableProperty.Create(nameof(IsAnalyzing), typeof(bool), typeof(ZXingScannerView), true);

        public static readonly BindableProperty ResultProperty =
            BindableProperty.Create(nameof(Result), typeof(Result), typeof(ZXingScannerView), null, BindingMode.TwoWay);

        public static readonly BindableProperty ScanResultCommandProperty =
            BindableProperty.Create(nameof(ScanResultCommand), typeof(ICommand), typeof(ZXingScannerView));

        public event ScanResultDelegate OnScanResult;

        public MobileBarcodeScanningOptions Options
        {
            get => (MobileBarcodeScanningOptions)GetValue(OptionsProperty);
            set => SetValue(OptionsProperty, value);
        }

        public bool IsScanning
        {
            get => (bool)GetValue(IsScanningProperty);
            set => SetValue(IsScanningProperty, value);
        }

        public bool IsAnalyzing
        {
            get => (bool)GetValue(IsAnalyzingProperty);
            set => SetValue(IsAnalyzingProperty, value);
        }

        public Result Result
        {
            get => (Result)GetValue(ResultProperty);
            set => SetValue(ResultProperty, value);
        }

        public ICommand ScanResultCommand
        {
            get => (ICommand)GetValue(ScanResultCommandProperty);
            set => SetValue(ScanResultCommandProperty, value);
        }

        /// <summary>
        /// Called by the device when the camera decodes a code. Ignored (returns false) unless the view is scanning,
        /// analyzing and visible.
        /// </summary>
        public bool RaiseScanResult(Result result)
        {
            if (!IsScanning || !IsAnalyzing || !IsVisible)
            {
                return false;
            }

            Result = result;
            OnScanResult?.Invoke(result);

            if (ScanResultCommand?.CanExecute(result) == true)
            {
                ScanResultCommand.Execute(result);
            }

            return true;
        }
    }
}
