// Stand-in for Mono.Android's Java.Lang.Object and Java.IO.File: plain .NET objects and files of this machine.
using System;
using Android.Runtime;

namespace Java.Lang
{
    public class Object : IDisposable
    {
        public Object()
        {
        }

        public Object(IntPtr handle, JniHandleOwnership transfer)
        {
        }

        public void Dispose()
        {
        }
    }
}

namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        private readonly string _path;

        public File(string path)
        {
            _path = path;
        }

        public bool Exists() => System.IO.File.Exists(_path) || System.IO.Directory.Exists(_path);
    }
}
