/*
 * Checks the Android implementations the app resolves through DependencyService after launch, plus
 * the renderer and effect on a control of a page the device has shown. Each test launches its own
 * app. The storage test also changes the reported API level and restores it in a finally block, so
 * later tests see the default. Names reads the names out of permission tuples, and Descendants
 * walks a page's logical tree for the picker test.
 */
using System;
using System.IO;
using System.Linq;
using Android.Media;
using Android.OS;
using SOLVORO.Mobile.Core.Controls;
using SOLVORO.Mobile.Core.CustomPermissions.Interfaces;
using SOLVORO.Mobile.Core.Effects;
using SOLVORO.Mobile.Core.Services;
using SOLVORO.Mobile.Core.Services.Interfaces;
using SOLVORO.Mobile.Tests.Harness;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace SOLVORO.Mobile.Tests.Droid
{
    /// <summary>
    /// The Android services as the app gets them (DependencyService after launch), and the renderers and effects
    /// of a shown page. The QR code and the system sound are covered by ActivityTests (check-in).
    /// </summary>
    public class PlatformServiceTests
    {
        [Fact]
        public void APickerOnAShownPageGetsItsRendererAndLineColourEffect()
        {
            using var app = AppHarness.Launch();
            var screen = app.Device.Show();
            // Entering the sample guest's code and tapping Submit leads to a page that holds a
            // CustomPicker.
            app.Device.Type(int.Parse(System.Text.RegularExpressions.Regex.Match(screen, @"^(\d+)\. \[Enter code\]", System.Text.RegularExpressions.RegexOptions.Multiline).Groups[1].Value), "ANNA01");

            app.Device.Tap("Submit");

            var picker = Descendants(app.Device.CurrentPage).OfType<CustomPicker>().First();
            // The renderer of the first picker in tree order is an EditText-based view renderer,
            // so the picker's placeholder appears as the control's hint.
            var renderer = (ViewRenderer<Picker, Android.Widget.EditText>)HeadlessPlatform.GetRenderer(picker);
            Assert.Equal(picker.Placeholder, renderer.Control.Hint);
            // The effect's line colour is applied as the EditText background's colour filter. The
            // next line makes sure that colour is not the default.
            Assert.Equal(LineColorEffect.GetLineColor(picker).ToAndroid(), renderer.Control.Background.ColorFilter);
            Assert.NotEqual(Color.Default, LineColorEffect.GetLineColor(picker));
        }

        [Fact]
        public void AudioPlaysAnExistingFileAndASilentRingerGivesTheAlert()
        {
            using var app = AppHarness.Launch();
            var file = Path.Combine(app.Home, "Documents", "hello.mp3");
            File.WriteAllBytes(file, new byte[] { 1 });
            var audio = DependencyService.Get<IAudio>();

            // Result blocks until each task ends. Both calls return true, yet only the existing
            // file appears in Played below.
            Assert.True(audio.PlayMp3File(file).Result);
            Assert.True(audio.PlayMp3File(file + ".missing").Result);
            app.Device.Step(() =>
            {
                // With the ringer set to silent, asking for the sound mode shows a dialog titled
                // 'Alert'.
                AudioManager.FromContext(Android.App.Application.Context).RingerMode = RingerMode.Silent;
                audio.GetMobileSoundMode();
            });

            Assert.Equal(new[] { file }, AudioManager.FromContext(Android.App.Application.Context).Played);
            Assert.Equal("Alert", app.Device.Dialog?.Title);
        }

        [Fact]
        public void BundledAssetsAreCopiedToDocumentsKeepingFilesAlreadyThere()
        {
            using var app = AppHarness.Launch();
            var fonts = Path.Combine(app.Home, "Documents", "Fonts");
            Directory.CreateDirectory(fonts);
            // A font already in Documents must come through the copy unchanged.
            File.WriteAllText(Path.Combine(fonts, "FontAwesome-Solid.otf"), "mine");

            Assert.True(DependencyService.Get<ICopyDocument>().CopyDocuments("Fonts", ".otf").Result);

            Assert.Equal("mine", File.ReadAllText(Path.Combine(fonts, "FontAwesome-Solid.otf")));
            // A font not yet in Documents is copied byte for byte from the bundled Assets/Fonts
            // folder.
            Assert.Equal(File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "Assets", "Fonts", "FontAwesome-Brands.otf")), File.ReadAllBytes(Path.Combine(fonts, "FontAwesome-Brands.otf")));
            // Five files end up in the folder, the kept file among them.
            Assert.Equal(5, Directory.GetFiles(fonts).Length);
        }

        [Fact]
        public void AKnownPlaceIsGeocodedToItsAddressAndOpenSeaToNone()
        {
            using var app = AppHarness.Launch();
            var geocoder = DependencyService.Get<IReverseGeocode>();

            // Coordinates inside a known place resolve to a full address. (0, 0) resolves to
            // nothing and gives null.
            var address = geocoder.ReverseGeoCodeLatLonAsync(51.501, -0.125).Result;

            Assert.Equal(("Palace of Westminster", "Westminster, London SW1A 0AA", "London", "England", "SW1A 0AA", "GB"),
                (address.Name, address.Address1, address.City, address.Province, address.ZipCode, address.Country));
            Assert.Null(geocoder.ReverseGeoCodeLatLonAsync(0, 0).Result);
        }

        [Fact]
        public void StoragePermissionsFollowTheApiLevel()
        {
            using var app = AppHarness.Launch();
            // Essentials' BasePlatformPermission (the test project compiles without Essentials).
            dynamic write = DependencyService.Get<IStorageWritePermission>();
            // Both services are read through dynamic, so RequiredPermissions and RequestAsync are
            // bound at run time.
            dynamic read = DependencyService.Get<IStorageReadPermission>();
            try
            {
                // At API level 32 the older external storage permissions apply, one for write and
                // one for read.
                Build.VERSION.SdkInt = (BuildVersionCodes)32;
                Assert.Equal(new[] { "android.permission.WRITE_EXTERNAL_STORAGE" }, Names((object)write.RequiredPermissions));
                Assert.Equal(new[] { "android.permission.READ_EXTERNAL_STORAGE" }, Names((object)read.RequiredPermissions));

                // From level 33, write needs no permission and its request reports Granted at
                // once, while read asks for the video and image media permissions.
                Build.VERSION.SdkInt = (BuildVersionCodes)33;
                Assert.Empty(Names((object)write.RequiredPermissions));
                Assert.Equal("Granted", (string)write.RequestAsync().Result.ToString());
                Assert.Equal(new[] { "android.permission.READ_MEDIA_VIDEO", "android.permission.READ_MEDIA_IMAGES" }, Names((object)read.RequiredPermissions));
            }
            finally
            {
                // Tiramisu is API level 33, which is restored even when an assertion above fails.
                Build.VERSION.SdkInt = BuildVersionCodes.Tiramisu;
            }
        }

        private static string[] Names(object permissions)
        {
            // RequiredPermissions is an array of (permission name, is runtime) tuples, and only
            // the names are compared.
            return (((string androidPermission, bool isRuntime)[])permissions).Select(p => p.androidPermission).ToArray();
        }

        private static System.Collections.Generic.IEnumerable<Element> Descendants(Element element)
        {
            // Pre-order: the element itself, then each logical child's subtree in turn, so First
            // returns the earliest match in tree order.
            return new[] { element }.Concat(element.LogicalChildren.SelectMany(Descendants));
        }
    }
}
