/*
 * View model for an overlay that shows an option pick session and finishes it once. Picking
 * completes the session with the chosen text and cancelling cancels it; either one then pops the
 * overlay. While a command awaits the pop, the _completing flag makes a second command return at
 * once. It also stops OnOverlayClosing from cancelling a session that a command is already
 * finishing.
 */
using System.Collections.ObjectModel;
using App.Client.Maui.Services;
using App.Client.Maui.Ui;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

namespace App.Client.Maui.ViewModels;

public partial class OptionPickerViewModel : ObservableObject, IOverlayClosingAware
{
    private readonly OptionPickSession _session;
    private readonly IShellOverlayService _overlay;
    private bool _completing;

    public OptionPickerViewModel(OptionPickSession session, IShellOverlayService overlay)
    {
        _session = session;
        _overlay = overlay;
    }

    public ObservableCollection<string> Options { get; } = new();

    /// <summary>
    /// Handles the overlay closing by some other route, so the session still ends as cancelled.
    /// </summary>
    public void OnOverlayClosing()
    {
        if (!_completing)
            _session.Cancel();
    }

    public void Initialize()
    {
        Title = _session.Title;
        Subtitle = _session.Subtitle ?? "";

        Options.Clear();
        foreach (var option in _session.Options)
            Options.Add(option);

        // The first two options double as the action texts, so with one option the secondary
        // action is empty.
        PrimaryAction = Options.Count > 0 ? Options[0] : "";
        SecondaryAction = Options.Count > 1 ? Options[1] : "";
    }

    [ObservableProperty]
    private string _title = "";

    [ObservableProperty]
    private string _subtitle = "";

    [ObservableProperty]
    private string _primaryAction = "";

    [ObservableProperty]
    private string _secondaryAction = "";

    [RelayCommand]
    private async Task PickAsync(object? parameter)
    {
        var option = CommandArg.Text(parameter);
        if (string.IsNullOrWhiteSpace(option) || _completing)
            return;

        _completing = true;
        try
        {
            _session.Complete(option);
            await _overlay.PopAsync();
        }
        finally
        {
            // Reset even when Complete or PopAsync throws, so the picker does not go on ignoring
            // every later command.
            _completing = false;
        }
    }

    [RelayCommand]
    private async Task CancelAsync()
    {
        if (_completing)
            return;

        _completing = true;
        try
        {
            _session.Cancel();
            await _overlay.PopAsync();
        }
        finally
        {
            _completing = false;
        }
    }
}
