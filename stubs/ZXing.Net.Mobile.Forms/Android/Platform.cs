// Stand-in for ZXing.Net.Mobile.Forms.Android.Platform: start-up hook MainActivity calls; off-device there is no camera renderer to register.
namespace ZXing.Net.Mobile.Forms.Android
{
    public static class Platform
    {
        /// <summary>Registers the scanner's platform renderer; the stand-in view needs none.</summary>
        public static void Init()
        {
        }
    }
}
