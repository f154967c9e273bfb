namespace App.Client.Maui.Services;

/// <summary>Registers the open form's save delegate so shell exit can flush pending changes.</summary>
public sealed class ReportAutosaveHost
{
    private Func<Task>? _flush;
    private volatile bool _uiActive = true;
    private volatile bool _suppressFlush;

    /// <summary>False while Report Queue or another non-form tab is visible — never flush the document draft.</summary>
    public bool IsUiActive => _uiActive;

    /// <summary>Set while deleting a form — blocks open-tab flush until teardown completes.</summary>
    public bool SuppressFlush
    {
        get => _suppressFlush;
        set => _suppressFlush = value;
    }

    public void SetUiActive(bool active) => _uiActive = active;

    /// <summary>
    /// Holds a single delegate, and the latest registration wins.
    /// </summary>
    public void Register(Func<Task> flush) => _flush = flush;

    public void Unregister(Func<Task> flush)
    {
        // The reference check stops an old form's late Unregister from removing a newer form's
        // delegate.
        if (ReferenceEquals(_flush, flush))
            _flush = null;
    }

    /// <summary>
    /// A suppressed or missing flush returns a completed task without calling anything.
    /// </summary>
    public Task FlushAsync()
        => _suppressFlush ? Task.CompletedTask : _flush?.Invoke() ?? Task.CompletedTask;
}
