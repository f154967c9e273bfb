using App.Core.Import;

namespace App.Client.Maui.Services;

/// <summary>Pending duplicate-import decision while the shell duplicate sheet is open.</summary>
public sealed class ImportConflictSession
{
    public string Message { get; set; } = "";

    public TaskCompletionSource<WellImportConflictAction>? Completion { get; set; }

    /// <summary>
    /// TrySetResult ignores a second result, and clearing Completion turns later calls into no-ops.
    /// </summary>
    public void Complete(WellImportConflictAction action)
    {
        Completion?.TrySetResult(action);
        Completion = null;
    }

    /// <summary>
    /// The waiter gets the Cancel action as a normal result; the task is not cancelled.
    /// </summary>
    public void Cancel() => Complete(WellImportConflictAction.Cancel);
}
