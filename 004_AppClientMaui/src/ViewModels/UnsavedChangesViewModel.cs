/*
 * Backs a save/discard/cancel prompt whose text comes from a shared UnsavedChangesSession.
 * Initialize copies that text onto bindable properties, and each button records its choice on the
 * session and closes the overlay. A close without a button press reports Cancel. The _completing
 * flag keeps a button's own close from overwriting its choice and ignores repeated taps.
 */
using App.Client.Maui.Services;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using System.Threading.Tasks;

namespace App.Client.Maui.ViewModels;

public partial class UnsavedChangesViewModel(UnsavedChangesSession session, IShellOverlayService overlay) : ObservableObject, IOverlayClosingAware
{
    private readonly UnsavedChangesSession _session = session;
    private readonly IShellOverlayService _overlay = overlay;
    private bool _completing;

    public void OnOverlayClosing()
    {
        if (!_completing)
        {
            _session.Complete(UnsavedChangesChoice.Cancel);
        }
    }

    [ObservableProperty]
    private string _title = "";

    [ObservableProperty]
    private string _message = "";

    [ObservableProperty]
    private string _saveLabel = "";

    [ObservableProperty]
    private string _discardLabel = "";

    [ObservableProperty]
    private bool _showCancelButton = true;

    /// <summary>
    /// Must run before the prompt is shown, because the text properties start empty and nothing
    /// else reads them from the session.
    /// </summary>
    public void Initialize()
    {
        Title = _session.Title;
        Message = _session.Message;
        SaveLabel = _session.SaveLabel;
        DiscardLabel = _session.DiscardLabel;
        ShowCancelButton = _session.ShowCancelButton;
    }

    [RelayCommand]
    private Task SaveAsync() => CompleteAsync(UnsavedChangesChoice.Save);

    [RelayCommand]
    private Task DiscardAsync() => CompleteAsync(UnsavedChangesChoice.Discard);

    [RelayCommand]
    private Task CancelAsync() => CompleteAsync(UnsavedChangesChoice.Cancel);

    private async Task CompleteAsync(UnsavedChangesChoice choice)
    {
        if (_completing)
        {
            return;
        }

        _completing = true;
        try
        {
            _session.Complete(choice);
            await _overlay.PopAsync();
        }
        finally
        {
            // Cleared even if completing or popping throws, so the prompt can still be answered or
            // dismissed afterwards.
            _completing = false;
        }
    }
}
