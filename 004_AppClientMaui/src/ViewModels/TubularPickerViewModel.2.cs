using App.Bootstrap;
using App.Client.Maui.Services;
using App.Client.Maui.Views;
using App.Core.Data;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using VeldaNex.Core.Entities;
using System.Collections.ObjectModel;

namespace App.Client.Maui.ViewModels;

/// <summary>
/// Mobile picker list. Mirrors the WPF TubularPickerViewModel —
/// group dropdown sourced from the catalog, a read-only grid of the
/// selected group's entries, and the "Edit Tubular Database" button.
///
/// Tapping a row completes the pick session with that entry; closing the
/// overlay without a pick cancels the session.
/// </summary>
public partial class TubularPickerViewModel : ObservableObject, IOverlayClosingAware
{
    private readonly ITubularDatabaseService _tubular;
    private readonly TubularPickSession _session;
    private readonly IShellOverlayService _overlay;
    [ObservableProperty] private TubularPipeGroup? selectedGroup;
    private bool _picked;

    public ObservableCollection<TubularPipeGroup> Groups { get; } = [];
    public ObservableCollection<TubularEntryRowVm> FilteredEntries { get; } = [];

    /// <summary>Selected group's density and modulus, formatted for display.</summary>
    [ObservableProperty] private string density = "";
    [ObservableProperty] private string modulus = "";

    private TubularCatalog _catalog = new();

    public TubularPickerViewModel(ITubularDatabaseService tubular, TubularPickSession session, IShellOverlayService overlay)
    {
        _tubular = tubular;
        _session = session;
        _overlay = overlay;
    }

    public void OnOverlayClosing()
    {
        // Hardware back / swipe dismiss — let the pick flow know nothing
        // was chosen so it can unwind instead of hanging on the TCS.
        if (!_picked) _session.Cancel();
    }

    /// <summary>
    /// Groups are listed by name and the first one is selected, which fills Density, Modulus and
    /// the entry list. An empty catalog leaves all three blank.
    /// </summary>
    public async Task InitializeAsync()
    {
        _catalog = await _tubular.LoadAsync();
        Groups.Clear();
        foreach (var g in _catalog.Groups.OrderBy(g => g.Name))
            Groups.Add(g);
        SelectedGroup = Groups.FirstOrDefault();
    }

    private void ApplyFilter()
    {
        FilteredEntries.Clear();
        if (SelectedGroup is null) return;
        foreach (var e in SelectedGroup.Entries)
            FilteredEntries.Add(TubularEntryRowVm.From(e));
    }

    [RelayCommand]
    private async Task EditDatabase()
    {
        await _overlay.PushAsync<TubularDatabasePage>();
    }

    [RelayCommand]
    private async Task SelectEntry(object? parameter)
    {
        // Ignores a tap when it doesn't resolve to a row, or when a pick is already in progress,
        // so a double tap can't complete the session twice.
        if (ContextResolver.ResolveContext<TubularEntryRowVm>(parameter) is not { } row || _picked) return;
        _picked = true;
        try
        {
            // Complete runs before PopAsync, so that by the time OnOverlayClosing runs during the
            // pop, _picked is still true and the completed session is not cancelled.
            _session.Complete(row.ToEntity());
            await _overlay.PopAsync();
        }
        finally { _picked = false; }
    }

    [RelayCommand]
    private async Task Cancel()
    {
        await _overlay.PopAsync();
    }

    private static string Fmt(decimal? v) => v is null ? "" : VeldaNex.Core.NumberDisplay.Format(v, 3);

    /// <summary>
    /// Empties the display strings when no group is selected, then rebuilds the rows for the newly
    /// selected group.
    /// </summary>
    partial void OnSelectedGroupChanged(TubularPipeGroup? value)
    {
        Density = Fmt(value?.DensityLbPerFt3);
        Modulus = Fmt(value?.ModulusPsi);
        ApplyFilter();
    }
}
