/*
 * Backs a picker overlay for tubular catalog entries. InitializeAsync loads the catalog and lists
 * its groups by name. Choosing a group fills the density and modulus text and rebuilds the entry
 * rows. Selecting a row hands its entity to the shared pick session and pops the overlay, while
 * any other close of the overlay cancels the session. The _completing flag links these paths, so a
 * close that happens while a selection is being finished does not cancel it.
 */
using System.Collections.ObjectModel;
using App.Client.Maui.Services;
using App.Client.Maui.Ui;
using App.Core.Data;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using VeldaNex.Core;
using VeldaNex.Core.Entities;
using System.Threading.Tasks;

namespace App.Client.Maui.ViewModels;

public partial class TubularPickerViewModel(
    ITubularDatabaseService tubular,
    TubularPickSession session,
    IShellOverlayService overlay) : ObservableObject, IOverlayClosingAware
{
    // ReSharper disable once InconsistentNaming
    private readonly ITubularDatabaseService _tubular = tubular;

    // ReSharper disable once InconsistentNaming
    private readonly TubularPickSession _session = session;

    // ReSharper disable once InconsistentNaming
    private readonly IShellOverlayService _overlay = overlay;

    public ObservableCollection<TubularPipeGroup> Groups { get; } = new();
    public ObservableCollection<TubularEntryRowVm> FilteredEntries { get; } = new();

    [ObservableProperty]
    private TubularPipeGroup? _selectedGroup;

    [ObservableProperty]
    private string _density = "";

    [ObservableProperty]
    private string _modulus = "";

    private TubularCatalog _catalog = new();
    /// <summary>
    /// True only while SelectEntry is completing the session and popping the overlay;
    /// OnOverlayClosing reads it to tell that close apart from a dismissal.
    /// </summary>
    private bool _completing;

    public void OnOverlayClosing()
    {
        if (!_completing)
        {
            _session.Cancel();
        }
    }

    public async System.Threading.Tasks.Task InitializeAsync()
    {
        _catalog = await _tubular.LoadAsync();
        Groups.Clear();
        foreach (var g in _catalog.Groups.OrderBy(x => x.Name))
        {
            Groups.Add(g);
        }

        // On an empty catalog this is null, which through OnSelectedGroupChanged blanks density
        // and modulus and leaves no rows.
        SelectedGroup = Groups.FirstOrDefault();
    }

    partial void OnSelectedGroupChanged(TubularPipeGroup? value)
    {
        Density = F(value?.DensityLbPerFt3);
        Modulus = F(value?.ModulusPsi);
        RefreshEntries();
    }

    private void RefreshEntries()
    {
        FilteredEntries.Clear();
        if (SelectedGroup == null)
        {
            return;
        }

        foreach (var entry in SelectedGroup.Entries)
        {
            FilteredEntries.Add(TubularEntryRowVm.From(entry));
        }
    }

    [RelayCommand]
    private async Task EditDatabaseAsync() =>
        await _overlay.PushAsync<Views.TubularDatabasePage>();

    [RelayCommand]
    private async Task SelectEntry(object? parameter)
    {
        var row = CommandArg.Of<TubularEntryRowVm>(parameter);
        // Ignores arguments that are not entry rows, and repeat taps while a pick is already in
        // progress.
        if (row == null || _completing)
        {
            return;
        }

        _completing = true;
        try
        {
            _session.Complete(row.ToEntity());
            await _overlay.PopAsync();
        }
        finally
        {
            _completing = false;
        }
    }

    /// <summary>
    /// Leaves the session alone; the cancellation comes from OnOverlayClosing, because _completing
    /// is false on this path.
    /// </summary>
    [RelayCommand]
    private async Task CancelAsync() => await _overlay.PopAsync();

    /// <summary>
    /// A null value becomes an empty string instead of going through NumberDisplay.
    /// </summary>
    private static string F(decimal? v) => v.HasValue ? NumberDisplay.Format(v, 3) : "";
}
