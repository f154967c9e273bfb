/*
 * Shows an import conflict message and resolves the ImportConflictSession with Replace, Rename or
 * Cancel before popping the overlay. Initialize must be called to copy the session's message into
 * Message. When the overlay closes while no choice is being completed, OnOverlayClosing cancels
 * the session.
 */
using App.Client.Maui.Services;
using App.Core.Import;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

namespace App.Client.Maui.ViewModels;

public partial class ImportConflictViewModel : ObservableObject, IOverlayClosingAware
{
    private readonly ImportConflictSession _session;
    private readonly IShellOverlayService _overlay;

    [ObservableProperty]
    private string _message = VeldaNex.Data.SoldeVanText.EmptyString;

    /// <summary>
    /// True only while CompleteAsync runs. It blocks overlapping completions from repeated taps and
    /// keeps OnOverlayClosing from cancelling the session during that window.
    /// </summary>
    private bool _handled;

    public ImportConflictViewModel(ImportConflictSession session, IShellOverlayService overlay)
    {
        _session = session;
        _overlay = overlay;
    }

    public void OnOverlayClosing()
    {
        if (!_handled)
        {
            _session.Cancel();
        }
    }

    public void Initialize()
    {
        Message = _session.Message;
    }

    [RelayCommand]
    private Task ReplaceAsync() => CompleteAsync(WellImportConflictAction.Replace);

    [RelayCommand]
    private Task RenameAsync() => CompleteAsync(WellImportConflictAction.Rename);

    [RelayCommand]
    private async Task CancelAsync() => await CompleteAsync(WellImportConflictAction.Cancel);

    private async Task CompleteAsync(WellImportConflictAction action)
    {
        if (_handled)
        {
            return;
        }

        _handled = true;
        try
        {
            _session.Complete(action);
            await _overlay.PopAsync();
        }
        finally
        {
            _handled = false;
        }
    }
}
