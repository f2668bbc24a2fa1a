using System;
using Android.App;
using Android.Runtime;
using Plugin.CurrentActivity;

namespace SOLVORO.Mobile.Droid
{
    /// <summary>
    /// The Android application; it starts before any activity, service or receiver of the app.
    /// </summary>
    [Application]
    public class MainApplication : Application
    {
        public MainApplication(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public override void OnCreate()
        {
            base.OnCreate();
            // Keeps CrossCurrentActivity.Current.Activity on the activity shown, which the services and effects use.
            CrossCurrentActivity.Current.Init(this);
        }
    }
}
