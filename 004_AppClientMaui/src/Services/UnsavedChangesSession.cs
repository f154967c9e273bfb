/*
 * Holds the dialog texts and the TaskCompletionSource that a caller awaits for the user's choice.
 * Complete delivers the choice and clears it, so repeated calls do nothing until a new Completion
 * is assigned.
 */
using System.Threading.Tasks;

namespace App.Client.Maui.Services;

/// <summary>Drives the unsaved-changes overlay and reports the user's choice.</summary>
public sealed class UnsavedChangesSession
{
    public string Title { get; set; } = "";
    public string Message { get; set; } = "";
    public string SaveLabel { get; set; } = "Save";
    public string DiscardLabel { get; set; } = "Don't Save";
    public bool ShowCancelButton { get; set; } = true;

    public TaskCompletionSource<UnsavedChangesChoice>? Completion { get; set; }

    public void Complete(UnsavedChangesChoice choice)
    {
        // TrySetResult does not throw if the task already has a result.
        Completion?.TrySetResult(choice);
        Completion = null;
    }
}
