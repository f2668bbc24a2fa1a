// Stand-in for Xamarin.Essentials.MainThread: the device's main thread (the headless platform's main looper).
using System;
using System.Threading.Tasks;
using Xamarin.Forms.Platform.Android;

namespace Xamarin.Essentials
{
    public static class MainThread
    {
        public static bool IsMainThread => MainLooper.IsMainThread;

        public static void BeginInvokeOnMainThread(Action action)
        {
            if (IsMainThread)
                action();
            else
                MainLooper.Post(action);
        }

        public static Task InvokeOnMainThreadAsync(Action action) => InvokeOnMainThreadAsync(() => { action(); return true; });

        public static Task<T> InvokeOnMainThreadAsync<T>(Func<T> func)
        {
            if (IsMainThread)
                return Task.FromResult(func());
            var source = new TaskCompletionSource<T>();
            MainLooper.Post(() =>
            {
                try { source.TrySetResult(func()); }
                catch (Exception e) { source.TrySetException(e); }
            });
            return source.Task;
        }

        public static Task InvokeOnMainThreadAsync(Func<Task> funcTask) => InvokeOnMainThreadAsync(async () => { await funcTask(); return true; });

        public static Task<T> InvokeOnMainThreadAsync<T>(Func<Task<T>> funcTask)
        {
            if (IsMainThread)
                return funcTask();
            var source = new TaskCompletionSource<T>();
            MainLooper.Post(async () =>
            {
                try { source.TrySetResult(await funcTask()); }
                catch (Exception e) { source.TrySetException(e); }
            });
            return source.Task;
        }
    }
}
