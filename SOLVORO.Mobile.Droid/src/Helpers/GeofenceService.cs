using Android.App;
using Android.Content;
using Android.OS;
using Android.Gms.Common.Apis;
using Plugin.NFC;
using SOLVORO.Mobile.Core.Helpers;

namespace SOLVORO.Mobile.Droid.Helpers
{
	[Service]
	public class GeofenceService : Service
	{
		public override void OnCreate()
		{
			base.OnCreate();
		}

		public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
		{
			// Sticky asks Android to recreate the service after it is killed, calling
			// OnStartCommand again with a null intent.
			return StartCommandResult.Sticky;
		}

		public override IBinder OnBind(Intent intent)
		{
			// This is only a started service, so a null binder is returned.
			return null;
		}

		public override void OnDestroy()
		{
			base.OnDestroy();
		}
	}
}
