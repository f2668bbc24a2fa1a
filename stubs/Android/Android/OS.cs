// Stand-in for Android.OS: Bundle, Build.VERSION (settable SDK level), SystemClock, IBinder.
using System;

namespace Android.OS
{
    /// <summary>Saved instance state; the stand-in never restores any.</summary>
    public class Bundle : Java.Lang.Object
    {
    }

    public interface IBinder
    {
    }

    public enum BuildVersionCodes
    {
        Tiramisu = 33
    }

    public static class Build
    {
        public static class VERSION
        {
            /// <summary>The API level of the device, 33 unless the device is set to another.</summary>
            public static BuildVersionCodes SdkInt { get; set; } = BuildVersionCodes.Tiramisu;
        }
    }

    public static class SystemClock
    {
        /// <summary>Milliseconds since this machine booted.</summary>
        public static long ElapsedRealtime() => Environment.TickCount64;
    }
}
