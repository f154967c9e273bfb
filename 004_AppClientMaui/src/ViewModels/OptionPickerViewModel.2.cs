/*
 * Backs an overlay where the user picks one of a session's string options or cancels. Initialize
 * copies the title, subtitle and options from the session and derives two action labels. The pick
 * and cancel commands settle the session and then pop the overlay. A flag that is set only while a
 * command runs blocks repeat commands, and OnOverlayClosing cancels the session when no command is
 * in progress.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using App.Bootstrap;
using App.Client.Maui.Services;

namespace App.Client.Maui.ViewModels;

public partial class OptionPickerViewModel : ObservableObject, IOverlayClosingAware
{
    public ObservableCollection<string> Options { get; } = new();
    [ObservableProperty]
    private string _title = string.Empty;
    [ObservableProperty]
    private string _subtitle = string.Empty;
    [ObservableProperty]
    private string _primaryAction = string.Empty;
    [ObservableProperty]
    private string _secondaryAction = string.Empty;
    private readonly OptionPickSession _session;
    private readonly IShellOverlayService _overlay;
    private bool _completed;
    public OptionPickerViewModel(OptionPickSession session, IShellOverlayService overlay)
    {
        _session = session;
        _overlay = overlay;
    }
    public void OnOverlayClosing()
    {
        if (!_completed) _session.Cancel();
    }
    public void Initialize()
    {
        Title = _session.Title;
        Subtitle = _session.Subtitle ?? string.Empty;
        Options.Clear();
        foreach (var option in _session.Options)
            Options.Add(option);
        // The first two options become the action labels: options A and B give A and B, and a
        // single option leaves SecondaryAction empty.
        PrimaryAction = Options.Count > 0 ? Options[0] : string.Empty;
        SecondaryAction = Options.Count > 1 ? Options[1] : string.Empty;
    }
    [RelayCommand]
    private async Task PickAsync(object? parameter)
    {
        var selected = ContextResolver.ResolveKey(parameter);
        // Blank resolved keys are ignored, as are taps while another command runs.
        if (string.IsNullOrWhiteSpace(selected) || _completed) return;
        _completed = true;
        try
        {
            _session.Complete(selected);
            await _overlay.PopAsync();
        }
        finally
        {
            _completed = false;
        }
    }
    [RelayCommand]
    private async Task CancelAsync()
    {
        if (_completed) return;
        _completed = true;
        try
        {
            _session.Cancel();
            await _overlay.PopAsync();
        }
        finally
        {
            _completed = false;
        }
    }
}
