// Stand-in for Android.Runtime (JNI handle ownership, the resource id fix-up) and the Android.Manifest permission names.
namespace Android.Runtime
{
    public enum JniHandleOwnership
    {
        DoNotTransfer = 0,
        TransferLocalRef = 1,
        TransferGlobalRef = 2
    }

    public static class ResourceIdManager
    {
        /// <summary>
        /// On a device this renumbers library resource ids; here the app's ids are final, so there is nothing to do.
        /// </summary>
        public static void UpdateIdValues()
        {
        }
    }
}

namespace Android
{
    public static class Manifest
    {
        public static class Permission
        {
            public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
            public const string ReadExternalStorage = "android.permission.READ_EXTERNAL_STORAGE";
            public const string ReadMediaVideo = "android.permission.READ_MEDIA_VIDEO";
            public const string ReadMediaImages = "android.permission.READ_MEDIA_IMAGES";
        }
    }
}
