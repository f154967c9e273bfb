/*
 * Hands prompt text and a completion source to the unsaved-changes page, which reports the user's
 * choice through Complete.
 */
namespace App.Client.Maui.Services;

/// <summary>Carries parameters for the dedicated unsaved-changes prompt page.</summary>
public sealed class UnsavedChangesSession
{
    public string Title { get; set; } = string.Empty;
    public string Message { get; set; } = string.Empty;
    public string SaveLabel { get; set; } = "Save";
    public string DiscardLabel { get; set; } = "Don't Save";
    public bool ShowCancelButton { get; set; } = true;

    public TaskCompletionSource<UnsavedChangesChoice>? Completion { get; set; }

    public void Complete(UnsavedChangesChoice choice)
    {
        // TrySetResult and clearing Completion afterwards make repeated Complete calls harmless
        // no-ops.
        Completion?.TrySetResult(choice);
        Completion = null;
    }
}
