/*
 * Android storage permissions for Xamarin.Essentials that choose which manifest permissions to
 * request from the device's API level, with 33 as the cutoff. Below 33 the write permission asks
 * for WriteExternalStorage. From 33 on it asks for nothing and reports Granted without prompting.
 * The read permission asks for ReadExternalStorage below 33 and for the video and image media
 * permissions from 33 on.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using SOLVORO.Mobile.Core.CustomPermissions.Interfaces;
using Xamarin.Essentials;

namespace SOLVORO.Mobile.Droid.CustomPermissions
{
    public class StorageWritePermission : Xamarin.Essentials.Permissions.BasePlatformPermission,
        IStorageWritePermission
    {
        public override (string androidPermission, bool isRuntime)[] RequiredPermissions
        {
            get
            {
                List<(string androidPermission, bool isRuntime)> allPermissions = new List<(string androidPermission, bool isRuntime)>();

                // At API 33 and above nothing is added, so the array returned is zero-length.
                if ((int) Android.OS.Build.VERSION.SdkInt < 33)
                {
                    allPermissions.Add((Android.Manifest.Permission.WriteExternalStorage, true));
                }

                return allPermissions.ToArray();
            }
        }

        public override async Task<PermissionStatus> RequestAsync()
        {
            // From API 33 on, base.RequestAsync is skipped and Granted is returned directly, which
            // matches the empty RequiredPermissions list.
            if ((int) Android.OS.Build.VERSION.SdkInt < 33)
            {
                return await base.RequestAsync();
            }

            return PermissionStatus.Granted;
        }
    }
    
    public class StorageReadPermission :  Xamarin.Essentials.Permissions.BasePlatformPermission,
        IStorageReadPermission
    {
        public override (string androidPermission, bool isRuntime)[] RequiredPermissions
        {
            get
            {
                List<(string androidPermission, bool isRuntime)> allPermissions = new List<(string androidPermission, bool isRuntime)>();

                if ((int) Android.OS.Build.VERSION.SdkInt < 33)
                {
                    allPermissions.Add((Android.Manifest.Permission.ReadExternalStorage, true));
                }
                else
                {
                    // From API 33 on, read access is split by media type, so video and image are
                    // requested separately; audio is not requested.
                    allPermissions.Add((Android.Manifest.Permission.ReadMediaVideo, true));
                    allPermissions.Add((Android.Manifest.Permission.ReadMediaImages, true));
                }

                return allPermissions.ToArray();
            }
        }
    }
}
