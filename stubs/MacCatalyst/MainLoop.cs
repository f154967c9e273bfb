// Stand-in for the Mac Catalyst platform layer: the main run loop UIApplication.Main runs on the main thread. It is
// MAUI's dispatcher there (DispatcherProvider), the thread's SynchronizationContext and the clock of dispatcher timers.
using System.Collections.Concurrent;
using Microsoft.Maui.Dispatching;

namespace MacCatalyst;

internal sealed class MainLoop : SynchronizationContext, IDispatcher, IDispatcherProvider
{
    readonly BlockingCollection<Action> _queue = new();
    readonly Thread _thread = Thread.CurrentThread;

    public bool IsMainThread => Thread.CurrentThread == _thread;

    public bool Post(Action action)
    {
        try { return _queue.TryAdd(action); }
        catch (InvalidOperationException) { return false; } // the loop has ended
    }

    /// <summary>Runs queued work on this thread until Quit.</summary>
    public void Run()
    {
        SetSynchronizationContext(this);
        foreach (var action in _queue.GetConsumingEnumerable())
            action();
    }

    public void Quit() => _queue.CompleteAdding();

    public override void Post(SendOrPostCallback d, object? state) => Post(() => d(state));

    public override void Send(SendOrPostCallback d, object? state)
    {
        if (IsMainThread) { d(state); return; }
        using var done = new ManualResetEventSlim();
        if (Post(() => { try { d(state); } finally { done.Set(); } })) done.Wait();
    }

    public override SynchronizationContext CreateCopy() => this;

    // Like UIKit's main queue, the dispatcher exists on the main thread only.
    public IDispatcher? GetForCurrentThread() => IsMainThread ? this : null;

    public bool IsDispatchRequired => !IsMainThread;

    public bool Dispatch(Action action) => Post(action);

    public bool DispatchDelayed(TimeSpan delay, Action action)
    {
        Task.Delay(delay).ContinueWith(_ => Post(action));
        return true;
    }

    public IDispatcherTimer CreateTimer() => new LoopTimer(this);

    sealed class LoopTimer(MainLoop loop) : IDispatcherTimer
    {
        Timer? _timer;
        int _generation;

        public TimeSpan Interval { get; set; }
        public bool IsRepeating { get; set; } = true;
        public bool IsRunning => _timer != null;
        public event EventHandler? Tick;

        public void Start()
        {
            Stop();
            var generation = _generation;
            _timer = new Timer(_ => loop.Post(() => OnTick(generation)), null, Interval, IsRepeating ? Interval : Timeout.InfiniteTimeSpan);
        }

        public void Stop()
        {
            _timer?.Dispose();
            _timer = null;
            _generation++;
        }

        void OnTick(int generation)
        {
            if (generation != _generation) return; // stopped or restarted since this tick was queued
            if (!IsRepeating) Stop();
            Tick?.Invoke(this, EventArgs.Empty);
        }
    }
}
