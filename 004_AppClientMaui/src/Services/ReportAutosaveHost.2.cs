/*
 * Holds one registered flush callback and UI-state flags; FlushAsync completes at once when
 * flushing is suppressed or nothing is registered.
 */
namespace App.Client.Maui.Services;

public sealed class ReportAutosaveHost
{
    private Func<Task>? _flush;
    private volatile bool _suppressFlush;
    private volatile bool _isUiActive = true;

    public bool IsUiActive => _isUiActive;

    public bool SuppressFlush
    {
        get => _suppressFlush;
        set => _suppressFlush = value;
    }

    public void SetUiActive(bool active) => _isUiActive = active;

    public void Register(Func<Task>? flush) => _flush = flush;

    public void Unregister(Func<Task>? flush)
    {
        // Only the currently registered delegate is cleared, so a stale unregister cannot remove a
        // newer registration.
        if (ReferenceEquals(_flush, flush))
            _flush = null;
    }

    public Task FlushAsync() => SuppressFlush ? Task.CompletedTask : _flush?.Invoke() ?? Task.CompletedTask;
}
