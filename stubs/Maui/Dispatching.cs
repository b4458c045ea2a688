// Stand-in for MAUI's main (UI) thread and dispatching (Microsoft.Maui.Dispatching IDispatcher / IDispatcherTimer,
// Microsoft.Maui.ApplicationModel.MainThread, Microsoft.Maui.Controls.Device) - MAUI is not served here, and the served Essentials
// build throws for MainThread. A dedicated thread runs a message loop with a SynchronizationContext, so that code started on it
// (and async void handlers) continues on it; timers tick on it. An exception escaping an action on it is written to stderr and kept
// in MainThread.UnhandledExceptions instead of ending the process.
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Maui.ApplicationModel;

namespace Microsoft.Maui.Dispatching
{
    public interface IDispatcher
    {
        IDispatcherTimer CreateTimer();
    }

    public interface IDispatcherTimer
    {
        TimeSpan Interval { get; set; }
        bool IsRunning { get; }
        event EventHandler Tick;
        void Start();
        void Stop();
    }

    /// <summary>The dispatcher of the one main thread (every BindableObject and the Application share it).</summary>
    sealed class MainDispatcher : IDispatcher
    {
        public static readonly MainDispatcher Instance = new();

        public IDispatcherTimer CreateTimer() => new DispatcherTimer();
    }

    /// <summary>A real repeating timer (System.Threading.Timer) whose Tick is raised on the main thread; ticks that the main thread
    /// has not yet run are not queued twice.</summary>
    sealed class DispatcherTimer : IDispatcherTimer
    {
        readonly object _lock = new();
        Timer _timer;
        TimeSpan _interval;
        int _generation;
        int _tickQueued;

        public TimeSpan Interval
        {
            get => _interval;
            set
            {
                lock (_lock)
                {
                    _interval = value;
                    if (IsRunning)
                        Arm();
                }
            }
        }

        public bool IsRunning { get; private set; }
        public event EventHandler Tick;

        public void Start()
        {
            lock (_lock)
            {
                if (IsRunning)
                    return;
                IsRunning = true;
                Arm();
            }
        }

        public void Stop()
        {
            lock (_lock)
            {
                IsRunning = false;
                _generation++;
                _timer?.Dispose();
                _timer = null;
            }
        }

        void Arm()
        {
            _timer?.Dispose();
            int generation = ++_generation;
            var period = _interval > TimeSpan.FromMilliseconds(1) ? _interval : TimeSpan.FromMilliseconds(1);
            _timer = new Timer(_ => Elapsed(generation), null, period, period);
        }

        void Elapsed(int generation)
        {
            if (Interlocked.Exchange(ref _tickQueued, 1) == 1)
                return;
            MainLoop.Instance.Post(_ =>
            {
                Volatile.Write(ref _tickQueued, 0);
                lock (_lock)
                    if (!IsRunning || generation != _generation)
                        return;
                Tick?.Invoke(this, EventArgs.Empty);
            }, null);
        }
    }

    /// <summary>The main thread: a background thread running queued callbacks one after the other, with itself as its
    /// SynchronizationContext.</summary>
    sealed class MainLoop : SynchronizationContext
    {
        static readonly Lazy<MainLoop> s_instance = new(() => new MainLoop());
        readonly BlockingCollection<(SendOrPostCallback Callback, object State)> _queue = new();

        public static MainLoop Instance => s_instance.Value;

        public Thread Thread { get; }

        /// <summary>Callbacks queued and not yet started.</summary>
        public int Pending => _queue.Count;

        MainLoop()
        {
            Thread = new Thread(Run) { IsBackground = true, Name = "MAUI main thread" };
            Thread.Start();
        }

        void Run()
        {
            SetSynchronizationContext(this);
            foreach (var (callback, state) in _queue.GetConsumingEnumerable())
            {
                try
                {
                    callback(state);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine($"Unhandled exception on the main thread: {e}");
                    MainThread.UnhandledExceptions.Enqueue(e);
                }
            }
        }

        public override void Post(SendOrPostCallback d, object state) => _queue.Add((d, state));

        public override SynchronizationContext CreateCopy() => this;
    }
}

namespace Microsoft.Maui.ApplicationModel
{
    using Microsoft.Maui.Dispatching;

    public static class MainThread
    {
        /// <summary>Exceptions that escaped an action run on the main thread (also written to stderr). Tests check it stays empty.</summary>
        public static ConcurrentQueue<Exception> UnhandledExceptions { get; } = new();

        public static bool IsMainThread => Thread.CurrentThread == MainLoop.Instance.Thread;

        /// <summary>Runs the action on the main thread: at once when called there, else queued.</summary>
        public static void BeginInvokeOnMainThread(Action action)
        {
            if (IsMainThread)
                action();
            else
                MainLoop.Instance.Post(_ => action(), null);
        }

        public static Task InvokeOnMainThreadAsync(Action action) =>
            InvokeOnMainThreadAsync(() =>
            {
                action();
                return true;
            });

        public static Task<T> InvokeOnMainThreadAsync<T>(Func<T> func)
        {
            if (IsMainThread)
            {
                try { return Task.FromResult(func()); }
                catch (Exception e) { return Task.FromException<T>(e); }
            }
            var result = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
            MainLoop.Instance.Post(_ =>
            {
                try { result.SetResult(func()); }
                catch (Exception e) { result.SetException(e); }
            }, null);
            return result.Task;
        }

        public static Task InvokeOnMainThreadAsync(Func<Task> funcTask) => InvokeOnMainThreadAsync<Task>(funcTask).Unwrap();


        /// <summary>Completes once the main thread has run everything queued before the call, and what that queued in turn
        /// (continuations, posted actions), until its queue is empty. It does not wait for timers or for work on other threads.</summary>
        public static Task Idle()
        {
            var idle = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);
            void Check(int round)
            {
                if (MainLoop.Instance.Pending == 0 || round > 10000)
                    idle.SetResult();
                else
                    MainLoop.Instance.Post(_ => Check(round + 1), null);
            }
            MainLoop.Instance.Post(_ => Check(0), null);
            return idle.Task;
        }
    }
}

namespace Microsoft.Maui.Controls
{
    public static class Device
    {
        public static void BeginInvokeOnMainThread(Action action) => ApplicationModel.MainThread.BeginInvokeOnMainThread(action);
    }
}
