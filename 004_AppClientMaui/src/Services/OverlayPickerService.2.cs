/*
 * Runs modal choices through the shell overlay. Each call fills a shared session object, pushes
 * the page that reads it, and awaits a TaskCompletionSource that the page completes.
 * OptionPickSession carries the title, options and result for the option picker, while
 * UnsavedChangesSession and ImportConflictSession do the same for the other two pages. The session
 * fields and Completion are set before PushAsync, so they are already in place when the pushed
 * page reads them.
 */
namespace App.Client.Maui.Services;

/// <summary>
/// Picker session shared with <see cref="global::App.Client.Maui.Views.OptionPickerPage"/>.
/// Callers prepare the session, push the overlay, and await the picked string.
/// </summary>
public sealed class OptionPickSession
{
    public string Title { get; set; } = "Pick an option";
    public string? Subtitle { get; set; }
    public IReadOnlyList<string> Options { get; set; } = [];
    /// <summary>
    /// Set by the caller for each pick and cleared by Complete or Cancel; while it is null, both
    /// methods do nothing.
    /// </summary>
    public TaskCompletionSource<string?>? Completion { get; set; }

    public void Complete(string? option)
    {
        // TrySetResult does not throw if the source has already been completed, and clearing
        // Completion afterwards makes a second call a no-op.
        Completion?.TrySetResult(option);
        Completion = null;
    }

    public void Cancel()
    {
        // Cancelling reports null, the same result a caller gets from Complete(null) or from an
        // empty option list.
        Completion?.TrySetResult(null);
        Completion = null;
    }
}

/// <summary>
/// Shows pickers and prompts through the shell overlay and awaits the user's choice.
/// </summary>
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

    /// <summary>Show the option picker; returns the selected string or null when cancelled.</summary>
    public async Task<string?> PickOptionAsync(string title, IReadOnlyList<string> options, string? subtitle = null)
    {
        // An empty list returns null at once without showing the overlay, so the caller cannot
        // tell it apart from a cancel.
        if (options.Count == 0) return null;

        _optionPick.Title = title;
        _optionPick.Subtitle = subtitle;
        _optionPick.Options = options;

        // RunContinuationsAsynchronously stops the awaiting caller from resuming inline inside the
        // page's Complete call.
        var tcs = new TaskCompletionSource<string?>(TaskCreationOptions.RunContinuationsAsynchronously);
        _optionPick.Completion = tcs;

        // Awaiting PushAsync covers only showing the page; the user's choice arrives later,
        // through tcs.
        await _overlay.PushAsync<Views.OptionPickerPage>();
        return await tcs.Task;
    }

    /// <summary>Save/Discard prompt with a Cancel button.</summary>
    public async Task<UnsavedChangesChoice> AskSaveDiscardAsync(string title, string message, string saveLabel, string discardLabel)
    {
        var tcs = new TaskCompletionSource<UnsavedChangesChoice>(TaskCreationOptions.RunContinuationsAsynchronously);
        _unsaved.Title = title;
        _unsaved.Message = message;
        _unsaved.SaveLabel = saveLabel;
        _unsaved.DiscardLabel = discardLabel;
        _unsaved.ShowCancelButton = true;
        // Only one prompt on this session can be pending at a time, because each call replaces
        // Completion with its own source.
        _unsaved.Completion = tcs;

        await _overlay.PushAsync<Views.UnsavedChangesPage>();
        return await tcs.Task;
    }

    /// <summary>Two-option confirm dialog; returns true only when confirmed.</summary>
    public async Task<bool> ConfirmAsync(string? title, string message, string confirmLabel = "Delete", string cancelLabel = "Cancel")
    {
        var tcs = new TaskCompletionSource<UnsavedChangesChoice>(TaskCreationOptions.RunContinuationsAsynchronously);
        _unsaved.Title = title;
        _unsaved.Message = message;
        _unsaved.SaveLabel = confirmLabel;
        _unsaved.DiscardLabel = cancelLabel;
        // Confirm reuses the unsaved-changes page without its Cancel button. The confirm label
        // sits in the Save slot, so Save is the only choice that returns true.
        _unsaved.ShowCancelButton = false;
        _unsaved.Completion = tcs;

        await _overlay.PushAsync<Views.UnsavedChangesPage>();
        return await tcs.Task == UnsavedChangesChoice.Save;
    }

    /// <summary>Prompt for resolving a well import conflict.</summary>
    public async Task<Core.Import.WellImportConflictAction> PickImportConflictAsync(string? message)
    {
        var tcs = new TaskCompletionSource<Core.Import.WellImportConflictAction>(TaskCreationOptions.RunContinuationsAsynchronously);
        _importConflict.Message = message;
        // The method returns whichever conflict action the page sets on this source.
        _importConflict.Completion = tcs;

        await _overlay.PushAsync<Views.ImportConflictPage>();
        return await tcs.Task;
    }
}
