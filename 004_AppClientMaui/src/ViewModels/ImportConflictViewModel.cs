/*
 * Shows a well-import conflict message and passes the user's choice (replace, rename or cancel) to
 * the shared ImportConflictSession, then closes the overlay. A flag blocks repeated clicks and
 * tells a button-driven close apart from any other close, which cancels the session.
 */
using App.Client.Maui.Services;
using App.Core.Import;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using System.Threading.Tasks;

namespace App.Client.Maui.ViewModels;

public partial class ImportConflictViewModel(
    ImportConflictSession session,
    IShellOverlayService overlay) : ObservableObject, IOverlayClosingAware
{
    private readonly ImportConflictSession _session = session;
    private readonly IShellOverlayService _overlay = overlay;
    /// <summary>
    /// While true, OnOverlayClosing does not cancel the session, because a choice is already being
    /// delivered.
    /// </summary>
    private bool _completing;

    [ObservableProperty] private string _message = "";

    public void OnOverlayClosing()
    {
        if (!_completing)
            _session.Cancel();
    }

    /// <summary>
    /// Copies the message once; later changes to the session's message are not reflected here.
    /// </summary>
    public void Initialize() => Message = _session.Message;

    [RelayCommand]
    private async Task ReplaceAsync() => await CompleteAsync(WellImportConflictAction.Replace);

    [RelayCommand]
    private async Task RenameAsync() => await CompleteAsync(WellImportConflictAction.Rename);

    [RelayCommand]
    private async Task CancelAsync() => await CompleteAsync(WellImportConflictAction.Cancel);

    private async Task CompleteAsync(WellImportConflictAction action)
    {
        if (_completing)
            return;

        _completing = true;
        try
        {
            // Complete runs before the pop, so the closing hook sees the flag set and skips
            // Cancel.
            _session.Complete(action);
            await _overlay.PopAsync();
        }
        finally
        {
            // If Complete throws, the overlay stays open and the flag is cleared so that another
            // choice can still be made.
            _completing = false;
        }
    }
}
