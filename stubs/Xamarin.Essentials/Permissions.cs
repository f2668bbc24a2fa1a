// Stand-in for Xamarin.Essentials.Permissions (Android flavour) and Platform: runtime permissions the device's user grants when asked.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Xamarin.Forms.Platform.Android;

namespace Xamarin.Essentials
{
    public enum PermissionStatus
    {
        Unknown = 0,
        Denied = 1,
        Disabled = 2,
        Granted = 3,
        Restricted = 4
    }

    public static class Permissions
    {
        public abstract class BasePermission
        {
            public BasePermission()
            {
            }

            public abstract Task<PermissionStatus> CheckStatusAsync();

            public abstract Task<PermissionStatus> RequestAsync();

            public abstract void EnsureDeclared();

            public abstract bool ShouldShowRationale();
        }

        public class BasePlatformPermission : BasePermission
        {
            static readonly HashSet<string> _granted = new HashSet<string>();

            public virtual (string androidPermission, bool isRuntime)[] RequiredPermissions { get; }

            public override Task<PermissionStatus> CheckStatusAsync()
            {
                var runtime = Runtime();
                lock (_granted)
                    return Task.FromResult(runtime.All(_granted.Contains) ? PermissionStatus.Granted : PermissionStatus.Denied);
            }

            public override Task<PermissionStatus> RequestAsync()
            {
                // The device's user allows what the app asks for; the device prints the request.
                var runtime = Runtime().ToList();
                lock (_granted)
                {
                    foreach (var permission in runtime.Where(p => _granted.Add(p)))
                        SystemUi.Report("permission granted: " + permission);
                }
                return Task.FromResult(PermissionStatus.Granted);
            }

            public override void EnsureDeclared()
            {
            }

            public override bool ShouldShowRationale() => false;

            IEnumerable<string> Runtime() => (RequiredPermissions ?? new (string, bool)[0]).Where(p => p.isRuntime).Select(p => p.androidPermission);
        }
    }

    public static class Platform
    {
        /// <summary>Nothing to set up here: permission requests are answered by the device at once, without the activity's dialog.</summary>
        public static void Init(Activity activity, Bundle bundle)
        {
        }

        /// <summary>No permission dialog is ever pending (see Init), so there is no result to hand on.</summary>
        public static void OnRequestPermissionsResult(int requestCode, string[] permissions, Android.Content.PM.Permission[] grantResults)
        {
        }
    }
}
