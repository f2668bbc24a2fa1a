// Stand-in for ZXing.Mobile.MobileBarcodeScanningOptions (ZXing.Net.Mobile): the scanner's options; none is read off-device.
namespace ZXing.Mobile
{
    /// <summary>
    /// Options handed to the scanner view.
    /// </summary>
    public class MobileBarcodeScanningOptions
    {
    }
}
