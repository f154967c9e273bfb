using App.Core.Data;

namespace App.Client.Maui.Services;

/// <summary>
/// Short-lived hand-off between the well browser and the screen that opened it: the browser reports the chosen
/// well through <see cref="OnPickedAsync"/>, and the session clears its callbacks on completion or cancel.
/// </summary>
public sealed class WellPickSession
{
    /// <summary>The well the caller is asking about, if any.</summary>
    public Guid? ActiveWellId { get; set; }

    /// <summary>Consumed once: called with the chosen well; the session resets itself before invoking it.</summary>
    public Func<WellListItem, Task>? OnPickedAsync { get; set; }

    /// <summary>Invoked when a new well should be defined instead of picking one.</summary>
    public Func<Task>? OnCreateNewAsync { get; set; }

    /// <summary>Invoked when a well should be imported instead of picking one.</summary>
    public Func<Task>? OnImportWellAsync { get; set; }

    /// <summary>Invoked before an export; the result tells whether to go on.</summary>
    public Func<Task<bool>>? OnBeforeExportAsync { get; set; }

    public async Task CompleteAsync(WellListItem item)
    {
        // The handler is kept and every callback is cleared before it runs. Handlers that the
        // callback sets for a new session therefore survive, and a repeated call does nothing.
        var on = OnPickedAsync;
        OnPickedAsync = null;
        OnCreateNewAsync = null;
        OnImportWellAsync = null;
        OnBeforeExportAsync = null;
        if (on is not null)
            await on(item);
    }

    /// <summary>
    /// Every handler is dropped without being invoked, and ActiveWellId is left unchanged.
    /// </summary>
    public void Cancel()
    {
        OnPickedAsync = null;
        OnCreateNewAsync = null;
        OnImportWellAsync = null;
        OnBeforeExportAsync = null;
    }
}
