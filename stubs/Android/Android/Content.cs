// Stand-in for Android.Content: Context (assets, resources, package name, system services of the running app), Intent with extras, BroadcastReceiver.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using Android.Content.Res;

namespace Android.Content
{
    public class Context : Java.Lang.Object
    {
        public const string AlarmService = "alarm";
        public const string NotificationService = "notification";
        public const string AudioService = "audio";

        private static string _packageName;

        /// <summary>The app's assets: the Assets folder beside the app's assemblies.</summary>
        public virtual AssetManager Assets => new AssetManager(Path.Combine(AppContext.BaseDirectory, "Assets"));

        public virtual Resources Resources => new Resources();

        /// <summary>The package attribute of the AndroidManifest.xml shipped beside the app.</summary>
        public virtual string PackageName
        {
            get
            {
                if (_packageName == null)
                {
                    var manifest = Path.Combine(AppContext.BaseDirectory, "AndroidManifest.xml");
                    _packageName = File.Exists(manifest) ? (string)XDocument.Load(manifest).Root.Attribute("package") ?? "" : "";
                }
                return _packageName;
            }
        }

        /// <summary>The system services are the running application's, so each launch of an app starts with a fresh device.</summary>
        public virtual Java.Lang.Object GetSystemService(string name) => Android.App.Application.Current.GetService(name);
    }

    [Flags]
    public enum ActivityFlags
    {
        ClearTop = 0x4000000
    }

    public class Intent : Java.Lang.Object
    {
        private readonly Dictionary<string, string> _extras = new Dictionary<string, string>();

        public Intent(Context packageContext, Type type)
        {
            ComponentType = type;
        }

        /// <summary>The activity, service or receiver class the intent is addressed to.</summary>
        public Type ComponentType { get; }

        public ActivityFlags Flags { get; set; }

        /// <summary>The string extras, for the device to show.</summary>
        public IReadOnlyDictionary<string, string> StringExtras => _extras;

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        public Intent PutExtra(string name, string value)
        {
            _extras[name] = value;
            return this;
        }

        public string GetStringExtra(string name) => _extras.TryGetValue(name, out var value) ? value : null;

        public bool HasExtra(string name) => _extras.ContainsKey(name);

        /// <summary>Replaces the extras with those of another intent (PendingIntent's UpdateCurrent).</summary>
        internal void ReplaceExtras(Intent other)
        {
            _extras.Clear();
            foreach (var pair in other._extras)
            {
                _extras[pair.Key] = pair.Value;
            }
        }
    }

    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        public abstract void OnReceive(Context context, Intent intent);
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class BroadcastReceiverAttribute : Attribute
    {
        public bool Enabled { get; set; }
        public bool Exported { get; set; }
    }
}

namespace Android.Content.PM
{
    public enum Permission
    {
        Denied = -1,
        Granted = 0
    }

    public enum LaunchMode
    {
        Multiple = 0,
        SingleTop = 1
    }
}

namespace Android.Content.Res
{
    public class AssetManager : Java.Lang.Object
    {
        private readonly string _root;

        internal AssetManager(string root)
        {
            _root = root;
        }

        /// <summary>The names of the files and folders in an assets folder; empty when there is no such folder.</summary>
        public string[] List(string path)
        {
            var folder = Path.Combine(_root, path);
            if (!Directory.Exists(folder))
            {
                return new string[0];
            }
            var names = new List<string>();
            foreach (var entry in Directory.EnumerateFileSystemEntries(folder))
            {
                names.Add(Path.GetFileName(entry));
            }
            names.Sort(StringComparer.Ordinal);
            return names.ToArray();
        }

        public Stream Open(string fileName) => File.OpenRead(Path.Combine(_root, fileName));
    }

    public class Resources : Java.Lang.Object
    {
        /// <summary>
        /// Finds a resource id by name in the app's generated Resource class (e.g. "toolbar", "id" gives Resource.Id.toolbar); 0 when there is none.
        /// </summary>
        public int GetIdentifier(string name, string defType, string defPackage)
        {
            var className = defType == "attr" ? "Attribute" : defType == "bool" ? "Boolean" : char.ToUpperInvariant(defType[0]) + defType.Substring(1);
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try
                {
                    types = assembly.GetExportedTypes();
                }
                catch (Exception)
                {
                    continue;
                }
                foreach (var type in types)
                {
                    if (type.Name == className && type.DeclaringType?.Name == "Resource"
                        && type.GetField(name)?.GetRawConstantValue() is int id)
                    {
                        return id;
                    }
                }
            }
            return 0;
        }
    }
}
