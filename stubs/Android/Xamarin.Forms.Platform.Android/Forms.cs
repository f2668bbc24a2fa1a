// Stand-in for Xamarin.Forms.Platform.Android's Forms.Init: gives Xamarin.Forms a headless Android platform (main-thread queue, timers, sizes, registrations).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace Xamarin.Forms
{
    public static class Forms
    {
        public static bool IsInitialized { get; private set; }

        public static Context Context { get; private set; }

        public static void Init(Context activity, Bundle bundle)
        {
            Context = activity;
            if (!MainLooper.IsMainThread)
                throw new InvalidOperationException("Forms.Init must run on the main thread.");
            Device.PlatformServices = new AndroidPlatformServices(activity);
            Device.Info = new AndroidDeviceInfo();
            // Always a phone here; the platform picks Tablet when the smallest screen width is 600
            // dp or more.
            Device.SetIdiom(TargetIdiom.Phone);
            // Fixed left-to-right, whereas the platform follows the device's layout direction.
            Device.SetFlowDirection(FlowDirection.LeftToRight);
            DependencyService.Register<ISystemResourcesProvider, ResourcesProvider>();
            SystemUi.Reset();
            // Only exported renderers are registered; the platform also registers exported cells,
            // image source handlers and fonts, so those exports have no effect here.
            Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute) });
            IsInitialized = true;
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    /// <summary>The Android platform services Xamarin.Forms asks for, backed by the device's main looper and this machine.</summary>
    class AndroidPlatformServices : IPlatformServices
    {
        static readonly HttpClient _http = new HttpClient();
        readonly Context _context;

        public AndroidPlatformServices(Context context)
        {
            _context = context;
        }

        public bool IsInvokeRequired => !MainLooper.IsMainThread;

        /// <summary>
        /// Always Light, while the platform reads the night mode of the current configuration, so a
        /// dark theme is never reported.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public string RuntimePlatform => Device.Android;

        public void BeginInvokeOnMainThread(Action action) => MainLooper.Post(action);

        public Ticker CreateTicker() => new AndroidTicker();

        public Assembly[] GetAssemblies()
        {
            // The app's assemblies: those loaded, and those the activity's assembly references (Core may not be loaded yet).
            var assemblies = AppDomain.CurrentDomain.GetAssemblies().ToList();
            var app = _context?.GetType().Assembly;
            if (app != null)
            {
                foreach (var name in app.GetReferencedAssemblies())
                {
                    if (assemblies.Any(a => a.GetName().Name == name.Name))
                        continue;
                    try { assemblies.Add(Assembly.Load(name)); }
                    catch (Exception) { }
                }
            }
            return assemblies.Where(a => !a.IsDynamic).ToArray();
        }

        public string GetHash(string input) => GetMD5Hash(input);

        public string GetMD5Hash(string input)
        {
            using (var md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(input)).Select(b => b.ToString("x2")));
        }

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 14;
                case NamedSize.Medium: return 17;
                case NamedSize.Large: return 22;
                case NamedSize.Body: return 16;
                case NamedSize.Caption: return 12;
                case NamedSize.Header: return 96;
                case NamedSize.Title: return 24;
                case NamedSize.Subtitle: return 16;
                default: return 14;
            }
        }

        /// <summary>
        /// Always Color.Default, whereas the platform looks the name up among Android's colour
        /// resources.
        /// </summary>
        public Color GetNamedColor(string name) => Color.Default;

        public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            var response = await _http.GetAsync(uri, cancellationToken).ConfigureAwait(false);
            if (!response.IsSuccessStatusCode)
                return null;
            return await response.Content.ReadAsStreamAsync().ConfigureAwait(false);
        }

        public IIsolatedStorageFile GetUserStoreForApplication() => new AppFilesStore();

        /// <summary>
        /// Only reported, while the platform starts an activity to view the URI.
        /// </summary>
        public void OpenUriAction(Uri uri) => SystemUi.Report("open uri: " + uri);

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            timer = new Timer(_ => MainLooper.Post(() =>
            {
                if (!callback())
                    timer.Dispose();
            }, background: true), null, interval, interval);
        }

        public void QuitApplication() => SystemUi.Report("quit application");

        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
        {
            // A rough measure: text of 8 dp a character on lines of 20 dp; other native views a touch target.
            string text = (view as Label)?.Text ?? (view as Button)?.Text ?? (view as Entry)?.Text ?? (view as Editor)?.Text;
            if (text == null)
                return new SizeRequest(new Size(40, 40));
            double width = Math.Max(8, text.Length * 8);
            if (!double.IsInfinity(widthConstraint) && width > widthConstraint)
                return new SizeRequest(new Size(widthConstraint, 20 * Math.Ceiling(width / Math.Max(1, widthConstraint))));
            return new SizeRequest(new Size(width, 20));
        }
    }

    /// <summary>The app's private files folder (Forms keeps its image cache there), under $HOME as the device's storage.</summary>
    class AppFilesStore : IIsolatedStorageFile
    {
        static string Root => Path.Combine(Environment.GetEnvironmentVariable("HOME") ?? AppContext.BaseDirectory, ".local", "share", "files");

        static string Full(string path) => Path.Combine(Root, path);

        public Task CreateDirectoryAsync(string path)
        {
            Directory.CreateDirectory(Full(path));
            return Task.CompletedTask;
        }

        public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));

        public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));

        public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(Full(path))));

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => OpenFileAsync(path, mode, access, FileShare.Read);

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Full(path)));
            return Task.FromResult<Stream>(new FileStream(Full(path), mode, access, share));
        }
    }

    /// <summary>Animation frames: while Forms wants them, a frame every 16 ms on the main thread.</summary>
    class AndroidTicker : Ticker
    {
        Timer _timer;

        protected override void EnableTimer()
        {
            _timer = new Timer(_ => MainLooper.Post(() => SendSignals(), background: true), null, 16, 16);
        }

        protected override void DisableTimer()
        {
            _timer?.Dispose();
            _timer = null;
        }
    }

    /// <summary>A phone screen: 360 × 640 dp at 3 pixels a dp.</summary>
    class AndroidDeviceInfo : DeviceInfo
    {
        /// <summary>
        /// Fixed values, whereas the platform reads them from the display metrics, so they never
        /// change with rotation here.
        /// </summary>
        public override Size PixelScreenSize => new Size(1080, 1920);
        public override Size ScaledScreenSize => new Size(360, 640);
        public override double ScalingFactor => 3;
    }

    /// <summary>The platform's system styles (Device.Styles) that pages may look up.</summary>
    public class ResourcesProvider : ISystemResourcesProvider
    {
        ResourceDictionary _dictionary;

        public IResourceDictionary GetSystemResources()
        {
            if (_dictionary != null)
                return _dictionary;
            _dictionary = new ResourceDictionary();
            _dictionary[Device.Styles.TitleStyleKey] = LabelStyle(24);
            _dictionary[Device.Styles.SubtitleStyleKey] = LabelStyle(16);
            _dictionary[Device.Styles.BodyStyleKey] = LabelStyle(16);
            _dictionary[Device.Styles.CaptionStyleKey] = LabelStyle(12);
            _dictionary[Device.Styles.ListItemTextStyleKey] = LabelStyle(16);
            _dictionary[Device.Styles.ListItemDetailTextStyleKey] = LabelStyle(14);
            return _dictionary;
        }

        static Style LabelStyle(double size) => new Style(typeof(Label)) { Setters = { new Setter { Property = Label.FontSizeProperty, Value = size } } };
    }
}
