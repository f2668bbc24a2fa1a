// Stand-in for Android's main looper: the UI thread's message queue, which the headless device runs and drains.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace Xamarin.Forms.Platform.Android
{
    /// <summary>
    /// The app's main (UI) thread: a queue of work run in order on one thread, with a SynchronizationContext
    /// so that awaits started there come back there. The device waits for it to be idle before it looks at the screen.
    /// </summary>
    public static class MainLooper
    {
        static readonly object _lock = new object();
        static readonly Queue<(Action action, bool background)> _queue = new Queue<(Action, bool)>();
        static int _foreground;
        static int _asyncOperations;
        static int _httpInFlight;
        static int _threadsAtAppWork;
        // Flows with the work the main thread starts, so a pool thread running it (Task.Run, a continuation) is counted.
        static readonly AsyncLocal<object> _appWork = new AsyncLocal<object>(OnAppWorkChanged);
        static bool _running;
        static bool _dirty;
        static IDisposable _httpSubscription;

        /// <summary>The thread the looper runs on, or null when none runs.</summary>
        public static Thread Thread { get; private set; }

        public static bool IsMainThread => Thread != null && Thread.CurrentThread == Thread;

        /// <summary>Raised on the main thread when an action on it throws (the app would crash on a phone).</summary>
        public static event Action<Exception> Crashed;

        /// <summary>Raised on the main thread when the queue runs dry after app work (a frame: the platform renders).</summary>
        public static event Action Drained;

        /// <summary>Starts a new main thread and runs the looper on it.</summary>
        public static void Start()
        {
            Stop();
            lock (_lock)
            {
                _queue.Clear();
                _foreground = 0;
                _asyncOperations = 0;
                _running = true;
            }
            if (_httpSubscription == null)
                _httpSubscription = DiagnosticListener.AllListeners.Subscribe(new HttpObserver());
            var started = new ManualResetEventSlim();
            var thread = new Thread(() =>
            {
                SynchronizationContext.SetSynchronizationContext(new LooperSynchronizationContext());
                _appWork.Value = new object();
                started.Set();
                Loop();
            }) { IsBackground = true, Name = "main" };
            Thread = thread;
            thread.Start();
            started.Wait();
        }

        /// <summary>Stops the looper's thread after the work it is running.</summary>
        public static void Stop()
        {
            var thread = Thread;
            if (thread == null)
                return;
            lock (_lock)
            {
                _running = false;
                Monitor.PulseAll(_lock);
            }
            if (thread != Thread.CurrentThread)
                thread.Join(5000);
            Thread = null;
        }

        /// <summary>Queues work on the main thread. Background work (timers, animation frames) doesn't keep the app busy.</summary>
        public static void Post(Action action, bool background = false)
        {
            lock (_lock)
            {
                _queue.Enqueue((action, background));
                if (!background)
                    _foreground++;
                Monitor.PulseAll(_lock);
            }
        }

        /// <summary>Runs a function on the main thread and returns its result (rethrowing what it throws).</summary>
        public static T Invoke<T>(Func<T> func)
        {
            if (IsMainThread)
                return func();
            T result = default(T);
            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                Post(() =>
                {
                    try { result = func(); }
                    catch (Exception e) { error = e; }
                    finally { done.Set(); }
                });
                done.Wait();
            }
            if (error != null)
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
            return result;
        }

        public static void Invoke(Action action) => Invoke<object>(() => { action(); return null; });

        /// <summary>
        /// True while main-thread work is queued or running, an async void operation started there is unfinished
        /// (unless a dialog, the gallery or the camera waits for the user), an HTTP request is out, or another
        /// thread runs work the main thread started.
        /// </summary>
        public static bool IsBusy
        {
            get
            {
                lock (_lock)
                    return _foreground > 0 || (_asyncOperations > 0 && !SystemUi.IsWaitingForUser) || _httpInFlight > 0 || _threadsAtAppWork > 0;
            }
        }

        static void OnAppWorkChanged(AsyncLocalValueChangedArgs<object> change)
        {
            if (!change.ThreadContextChanged || IsMainThread || (change.PreviousValue == null) == (change.CurrentValue == null))
                return;
            if (change.CurrentValue != null)
                Interlocked.Increment(ref _threadsAtAppWork);
            else
                Interlocked.Decrement(ref _threadsAtAppWork);
        }

        /// <summary>Waits until the app has been idle for a moment (nothing queued, nothing awaited from the main thread, no request out, no work of its own running on another thread).</summary>
        public static bool WaitIdle(TimeSpan timeout)
        {
            var watch = Stopwatch.StartNew();
            var quiet = Stopwatch.StartNew();
            while (watch.Elapsed < timeout)
            {
                if (IsBusy || ThreadPool.PendingWorkItemCount > 0)
                    quiet.Restart();
                else if (quiet.ElapsedMilliseconds >= 120)
                {
                    // One more pass through the queue so a frame (render) follows the last piece of work.
                    Invoke(() => { });
                    if (!IsBusy)
                        return true;
                }
                Thread.Sleep(10);
            }
            return false;
        }

        static void Loop()
        {
            while (true)
            {
                (Action action, bool background) item;
                bool drained = false;
                lock (_lock)
                {
                    while (_running && _queue.Count == 0)
                        Monitor.Wait(_lock);
                    if (!_running)
                        return;
                    item = _queue.Dequeue();
                }
                try
                {
                    item.action();
                }
                catch (Exception e)
                {
                    Crashed?.Invoke(e);
                }
                finally
                {
                    lock (_lock)
                    {
                        if (!item.background)
                        {
                            _foreground--;
                            _dirty = true;
                        }
                        drained = _queue.Count == 0 && _dirty;
                        if (drained)
                            _dirty = false;
                    }
                }
                if (drained)
                {
                    try { Drained?.Invoke(); }
                    catch (Exception e) { Crashed?.Invoke(e); }
                }
            }
        }

        class LooperSynchronizationContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state) => MainLooper.Post(() => d(state));

            public override void Send(SendOrPostCallback d, object state) => MainLooper.Invoke(() => d(state));

            public override void OperationStarted()
            {
                lock (_lock)
                    _asyncOperations++;
            }

            public override void OperationCompleted()
            {
                lock (_lock)
                    _asyncOperations--;
            }

            public override SynchronizationContext CreateCopy() => this;
        }

        // Counts the app's HTTP requests in flight, so the device waits for their answers.
        class HttpObserver : IObserver<DiagnosticListener>, IObserver<KeyValuePair<string, object>>
        {
            public void OnNext(DiagnosticListener listener)
            {
                if (listener.Name == "HttpHandlerDiagnosticListener")
                    listener.Subscribe(this, name => name.StartsWith("System.Net.Http.HttpRequestOut"));
            }

            public void OnNext(KeyValuePair<string, object> value)
            {
                if (value.Key == "System.Net.Http.HttpRequestOut.Start")
                    Interlocked.Increment(ref _httpInFlight);
                else if (value.Key == "System.Net.Http.HttpRequestOut.Stop")
                    Interlocked.Decrement(ref _httpInFlight);
            }

            public void OnCompleted() { }
            public void OnError(Exception error) { }
        }
    }
}
