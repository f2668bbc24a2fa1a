using Acr.UserDialogs;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Plugin.NFC;
using SOLVORO.Mobile.Core;
using SOLVORO.Mobile.Core.Controls;
using SOLVORO.Mobile.Core.CustomPermissions.Interfaces;
using SOLVORO.Mobile.Core.Services;
using SOLVORO.Mobile.Core.Services.Interfaces;
using SOLVORO.Mobile.Data.Services;
using SOLVORO.Mobile.Droid.CustomPermissions;
using SOLVORO.Mobile.Droid.Effects;
using SOLVORO.Mobile.Droid.Renderers;
using SOLVORO.Mobile.Droid.Services;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

// The Core controls and effects get their Android renderers and effects; Core's RoutingEffects name them "SOLVORO.<class>".
[assembly: ExportRenderer(typeof(CustomPicker), typeof(CustomPickerRenderer))]
[assembly: ExportRenderer(typeof(CustomDatePicker), typeof(CustomDatePickerRenderer))]
[assembly: ExportRenderer(typeof(FontAwesomeLabel), typeof(FontAwesomeLabelRenderer))]
[assembly: ExportRenderer(typeof(WeatherIconLabel), typeof(WeatherIconRenderer))]
[assembly: ResolutionGroupName("SOLVORO")]
[assembly: ExportEffect(typeof(ContentPageTitleFontEffect), nameof(ContentPageTitleFontEffect))]
[assembly: ExportEffect(typeof(EntryMoveNextEffect), nameof(EntryMoveNextEffect))]
[assembly: ExportEffect(typeof(GradientBackgroundEffect), nameof(GradientBackgroundEffect))]
[assembly: ExportEffect(typeof(NoScrollListViewEffect), nameof(NoScrollListViewEffect))]
[assembly: ExportEffect(typeof(PickerLineColorEffect), nameof(PickerLineColorEffect))]
[assembly: ExportEffect(typeof(UnderlineTextEffect), nameof(UnderlineTextEffect))]

namespace SOLVORO.Mobile.Droid.Activities
{
    /// <summary>
    /// The launcher activity: starts Xamarin.Forms and the plugins, registers the Android services and loads the app.
    /// SingleTop, so a tapped notification (ClearTop) reaches the running activity through OnNewIntent.
    /// </summary>
    [Activity(Label = "SOLVORO", MainLauncher = true, LaunchMode = LaunchMode.SingleTop)]
    public class MainActivity : FormsAppCompatActivity
    {
        /// <summary>
        /// The channel local notifications are posted to; from Android 8 on a notification needs one.
        /// </summary>
        public const string NotificationChannelId = "solvoro_notifications";

        protected override void OnCreate(Bundle savedInstanceState)
        {
            ToolbarResource = Resource.Layout.toolbar;

            base.OnCreate(savedInstanceState);

            Xamarin.Essentials.Platform.Init(this, savedInstanceState);
            UserDialogs.Init(this);
            CrossNFC.Init(this);
            Forms.Init(this, savedInstanceState);
            Xamarin.FormsMaps.Init(this, savedInstanceState);
            ZXing.Net.Mobile.Forms.Android.Platform.Init();

            CreateNotificationChannel();
            RegisterServices();

            LoadApplication(new App());

            ForwardNotification(Intent);
        }

        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);
            ForwardNotification(intent);
        }

        protected override void OnResume()
        {
            base.OnResume();
            App.IsInForeground = true;
        }

        protected override void OnPause()
        {
            App.IsInForeground = false;
            base.OnPause();
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
            Xamarin.Essentials.Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }

        /// <summary>
        /// The Android implementations of the Core services.
        /// </summary>
        private static void RegisterServices()
        {
            DependencyService.Register<IPathService, PathService>();
            DependencyService.Register<IBarcode, BarcodeImplementation>();
            DependencyService.Register<ISystemSound, SystemSoundService>();
            DependencyService.Register<INotificationService, NotificationService>();
            DependencyService.Register<IAudio, AudioService>();
            DependencyService.Register<ICopyDocument, CopyBundleDocuments>();
            DependencyService.Register<IReverseGeocode, ReverseGeocode>();
            DependencyService.Register<IStorageWritePermission, StorageWritePermission>();
            DependencyService.Register<IStorageReadPermission, StorageReadPermission>();
        }

        private void CreateNotificationChannel()
        {
            if ((int)Build.VERSION.SdkInt < 26)
            {
                return;
            }

            var channel = new NotificationChannel(NotificationChannelId, "SOLVORO", NotificationImportance.High);
            NotificationManager.FromContext(this).CreateNotificationChannel(channel);
        }

        /// <summary>
        /// An intent from a tapped notification (push or local) hands its message to the app as a push in the
        /// foreground does: "RemoteNotification" with title, body, type, reference, messageReference, "true",
        /// from, subtitle, eventRef, to, location, attachment.
        /// </summary>
        private static void ForwardNotification(Intent intent)
        {
            var alertType = intent?.GetStringExtra("alertType");
            if (string.IsNullOrEmpty(alertType))
            {
                return;
            }

            string Extra(string name) => intent.GetStringExtra(name) ?? "";

            // A push names its reference "alertReference", a local notification "reference".
            var reference = intent.HasExtra("alertReference") ? Extra("alertReference") : Extra("reference");

            MessagingCenter.Send<string, string[]>("App", "RemoteNotification", new[] { Extra("title"), Extra("body"), alertType, reference, Extra("messageReference"), "true", Extra("from"), Extra("subtitle"), Extra("eventRef"), Extra("to"), Extra("location"), Extra("attachment") });
        }
    }
}
