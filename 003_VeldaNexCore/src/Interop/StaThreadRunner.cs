/*
 * Guarantees an action runs in a single-threaded apartment. When the caller is already STA it runs
 * inline; otherwise it runs on a new STA thread that the caller joins. Any exception the action
 * throws is carried back and rethrown on the caller.
 */
namespace VeldaNex.Core.Interop;

/// <summary>
/// Runs a synchronous block on a dedicated STA thread and blocks until it
/// finishes.
/// </summary>
public static class StaThreadRunner
{
    /// <summary>
    /// Executes <paramref name="action"/> on an STA thread and blocks the
    /// caller until it returns. Exceptions thrown by <paramref name="action"/>
    /// are rethrown on the calling thread.
    /// </summary>
    public static void Run(Action action)
    {
        // Already inside an STA thread: run inline rather than spawning a nested one.
        if (Thread.CurrentThread.GetApartmentState() == ApartmentState.STA)
        {
            action();
            return;
        }

        Exception? captured = null;
        var thread = new Thread(() =>
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                // The exception is stored here rather than left to escape, because an unhandled
                // exception on this thread would end the process instead of reaching the caller.
                captured = ex;
            }
        })
        {
            // A background thread cannot keep the process alive at exit if the action hangs.
            IsBackground = true
        };
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        thread.Join();

        if (captured != null)
            throw captured;
    }
}
