/*
 * Shows modal choices as shell overlay pages and returns the user's answer as a task. Each method
 * writes its prompt into a shared session object and stores a new completion source there. It then
 * pushes the matching page and awaits that source, which resolves when the session is completed.
 * Each session holds one prompt at a time.
 */
using App.Client.Maui.Views;
using App.Core.Import;

namespace App.Client.Maui.Services;

public sealed class OverlayPickerService
{
    private readonly OptionPickSession _optionPick;
    private readonly UnsavedChangesSession _unsaved;
    private readonly ImportConflictSession _importConflict;
    private readonly IShellOverlayService _overlay;

    public OverlayPickerService(
        OptionPickSession optionPick,
        UnsavedChangesSession unsaved,
        ImportConflictSession importConflict,
        IShellOverlayService overlay)
    {
        _optionPick = optionPick;
        _unsaved = unsaved;
        _importConflict = importConflict;
        _overlay = overlay;
    }

    public async Task<string?> PickOptionAsync(string title, IReadOnlyList<string> options, string? subtitle = null)
    {
        // An empty option list returns null without showing the overlay.
        if (options.Count == 0)
            return null;

        // Asynchronous continuations stop the caller's code from running inside the call that
        // completes the source.
        var tcs = new TaskCompletionSource<string?>(TaskCreationOptions.RunContinuationsAsynchronously);
        _optionPick.Title = title;
        _optionPick.Subtitle = subtitle;
        _optionPick.Options = options;
        _optionPick.Completion = tcs;
        // The push is awaited first; the answer still arrives only through the completion source.
        await _overlay.PushAsync<OptionPickerPage>();
        return await tcs.Task;
    }

    public async Task<UnsavedChangesChoice> AskSaveDiscardAsync(string title, string message, string saveLabel, string discardLabel)
    {
        var tcs = new TaskCompletionSource<UnsavedChangesChoice>(TaskCreationOptions.RunContinuationsAsynchronously);
        _unsaved.Title = title;
        _unsaved.Message = message;
        _unsaved.SaveLabel = saveLabel;
        _unsaved.DiscardLabel = discardLabel;
        // The save/discard prompt shows a third cancel button, which ConfirmAsync hides.
        _unsaved.ShowCancelButton = true;
        _unsaved.Completion = tcs;
        await _overlay.PushAsync<UnsavedChangesPage>();
        return await tcs.Task;
    }

    /// <summary>Returns true when the user taps the destructive (<paramref name="confirmLabel"/>) button.</summary>
    public async Task<bool> ConfirmAsync(string title, string message, string confirmLabel = "Delete", string cancelLabel = "Cancel")
    {
        // Reuses the unsaved-changes page: the confirm label fills the Save slot and the cancel
        // label fills the Discard slot, with no cancel button, so only a Save choice returns true.
        var tcs = new TaskCompletionSource<UnsavedChangesChoice>(TaskCreationOptions.RunContinuationsAsynchronously);
        _unsaved.Title = title;
        _unsaved.Message = message;
        _unsaved.SaveLabel = confirmLabel;
        _unsaved.DiscardLabel = cancelLabel;
        _unsaved.ShowCancelButton = false;
        _unsaved.Completion = tcs;
        await _overlay.PushAsync<UnsavedChangesPage>();
        return await tcs.Task == UnsavedChangesChoice.Save;
    }

    public async Task<WellImportConflictAction> PickImportConflictAsync(string message)
    {
        var tcs = new TaskCompletionSource<WellImportConflictAction>(TaskCreationOptions.RunContinuationsAsynchronously);
        _importConflict.Message = message;
        _importConflict.Completion = tcs;
        await _overlay.PushAsync<ImportConflictPage>();
        return await tcs.Task;
    }
}
