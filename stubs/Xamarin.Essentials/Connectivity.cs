// Stand-in for Xamarin.Essentials.Connectivity: the device is online when the back end (SOLVORO_API_URL, default http://127.0.0.1:5080) can be reached.
using System;
using System.Net.Sockets;
using System.Threading;
using Xamarin.Forms.Platform.Android;

namespace Xamarin.Essentials
{
    public enum NetworkAccess
    {
        Unknown = 0,
        None = 1,
        Local = 2,
        ConstrainedInternet = 3,
        Internet = 4
    }

    public class ConnectivityChangedEventArgs : EventArgs
    {
        internal ConnectivityChangedEventArgs(NetworkAccess access)
        {
            NetworkAccess = access;
        }

        public NetworkAccess NetworkAccess { get; }
    }

    public static class Connectivity
    {
        static EventHandler<ConnectivityChangedEventArgs> _changed;
        static Timer _watch;
        static NetworkAccess _last;

        /// <summary>Raised on the main thread when the back end becomes reachable or unreachable (checked every two seconds while someone listens).</summary>
        public static event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged
        {
            add
            {
                _changed += value;
                if (_watch == null)
                {
                    _last = NetworkAccess;
                    _watch = new Timer(_ => Check(), null, 2000, 2000);
                }
            }
            remove
            {
                _changed -= value;
            }
        }

        static void Check()
        {
            var access = NetworkAccess;
            if (access == _last)
                return;
            _last = access;
            MainLooper.Post(() => _changed?.Invoke(null, new ConnectivityChangedEventArgs(access)));
        }

        public static NetworkAccess NetworkAccess
        {
            get
            {
                var uri = new Uri(Environment.GetEnvironmentVariable("SOLVORO_API_URL") ?? "http://127.0.0.1:5080");
                try
                {
                    // Every read opens a TCP connection and can block for up to a second, unlike
                    // Xamarin.Essentials, which reports the network state the OS already has.
                    using (var client = new TcpClient())
                        return client.ConnectAsync(uri.Host, uri.Port).Wait(1000) && client.Connected ? NetworkAccess.Internet : NetworkAccess.None;
                }
                catch (Exception)
                {
                    return NetworkAccess.None;
                }
            }
        }
    }
}
