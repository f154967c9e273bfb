/*
 * Edits a catalog of pipe groups and their entries, loaded from and saved through the tubular
 * database service. The object in _catalog is what gets saved. Groups mirrors its groups sorted by
 * name, and Entries holds editor rows for the selected group only. Editor values are written back
 * into the selected group before the selection changes and before each save. Closing saves either
 * through the Close command or through the overlay closing hook, and a flag stops a second save
 * after Close.
 */
using System.Collections.ObjectModel;
using App.Bootstrap;
using App.Client.Maui.Services;
using App.Core.Data;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Services;

namespace App.Client.Maui.ViewModels;

public partial class TubularDatabaseViewModel : ObservableObject, IOverlayClosingAware
{
    private readonly ITubularDatabaseService _tubular;
    private readonly IShellOverlayService _overlay;

    /// <summary>
    /// Replaced by InitializeAsync. AddGroup and DeleteGroup change it and Groups together so the
    /// two stay in step.
    /// </summary>
    private TubularCatalog _catalog = new();

    public ObservableCollection<TubularPipeGroup> Groups { get; } = [];
    public ObservableCollection<TubularEntryRowVm> Entries { get; } = [];

    public ObservableCollection<string> GradeOptions { get; } =
        new(PipeGradeCatalog.All);

    [ObservableProperty]
    private TubularPipeGroup? _selectedGroup;

    [ObservableProperty]
    private string _groupName = string.Empty;

    [ObservableProperty]
    private string _groupDensity = string.Empty;

    [ObservableProperty]
    private string _groupModulus = string.Empty;

    [ObservableProperty]
    private string _statusMessage = string.Empty;

    /// <summary>
    /// Set only after Close has persisted, so OnOverlayClosingAsync does not save the same data
    /// again.
    /// </summary>
    private bool _saveCompleted;

    public TubularDatabaseViewModel(ITubularDatabaseService tubular, IShellOverlayService overlay)
    {
        _tubular = tubular;
        _overlay = overlay;
    }

    public async Task InitializeAsync()
    {
        _catalog = await _tubular.LoadAsync();
        Groups.Clear();
        foreach (var group in _catalog.Groups.OrderBy(static g => g.Name))
            Groups.Add(group);

        // On first load the previous selection is null, so the changing hook writes nothing back
        // before LoadGroup fills the editor.
        SelectedGroup = Groups.FirstOrDefault();
    }

    partial void OnSelectedGroupChanging(TubularPipeGroup? value)
    {
        // SelectedGroup still holds the previous group here, so its edits are written back first.
        ApplyGroupFromEditor();
    }

    partial void OnSelectedGroupChanged(TubularPipeGroup? value)
    {
        LoadGroup(value);
    }

    private void LoadGroup(TubularPipeGroup? group)
    {
        Entries.Clear();
        if (group is null)
        {
            GroupName = string.Empty;
            GroupDensity = string.Empty;
            GroupModulus = string.Empty;
            return;
        }

        GroupName = group.Name;
        // With the "0.####" format, 490.0000 shows as "490" and 12.34567 shows as "12.3457".
        GroupDensity = FormatDecimal(group.DensityLbPerFt3);
        GroupModulus = FormatDecimal(group.ModulusPsi);

        foreach (var entry in group.Entries)
            Entries.Add(TubularEntryRowVm.From(entry));

        // Options come from PipeGradeCatalog.OptionsWith over the grades of the loaded rows plus
        // every grade in the catalog.
        RefreshGradeOptions();
    }

    private void RefreshGradeOptions() =>
        CollectionHelper.Replace(GradeOptions, PipeGradeCatalog.OptionsWith(
            Entries.Select(static e => e.Grade).Concat(
                _catalog.Groups.SelectMany(static g => g.Entries).Select(static e => e.Grade))));

    private void ApplyGroupFromEditor()
    {
        if (SelectedGroup is null)
            return;

        SelectedGroup.Name = GroupName.Trim();
        SelectedGroup.DensityLbPerFt3 = ParseDecimal(GroupDensity);
        SelectedGroup.ModulusPsi = ParseDecimal(GroupModulus);
        ApplyEntriesToGroup(SelectedGroup);
    }

    private void ApplyEntriesToGroup(TubularPipeGroup group)
    {
        group.Entries.Clear();
        foreach (var row in Entries)
        {
            // Rows with a blank description are dropped on each apply, so an untouched added row
            // never reaches the group.
            if (string.IsNullOrWhiteSpace(row.Description))
                continue;
            group.Entries.Add(row.ToEntity());
        }
    }

    [RelayCommand]
    private void AddGroup()
    {
        var group = new TubularPipeGroup { Name = "New pipe type" };
        _catalog.Groups.Add(group);
        Groups.Add(group);
        SelectedGroup = group;
    }

    [RelayCommand]
    private void DeleteGroup()
    {
        // With nothing selected, the last group in the list is deleted instead. An empty list
        // makes this a no-op.
        var target = SelectedGroup ?? Groups.LastOrDefault();
        if (target is null)
            return;

        _catalog.Groups.Remove(target);
        Groups.Remove(target);
        // The changing hook first writes the editor into the removed group, which is no longer in
        // _catalog, before the first remaining group loads.
        SelectedGroup = Groups.FirstOrDefault();
    }

    [RelayCommand]
    private void AddEntry()
    {
        Entries.Add(new TubularEntryRowVm());
    }

    [RelayCommand]
    private async Task Save()
    {
        await PersistAllAsync();
        StatusMessage = $"Saved {_catalog.Groups.Count} pipe type(s).";
    }

    [RelayCommand]
    private async Task Close()
    {
        await PersistAllAsync();
        _saveCompleted = true;
        await _overlay.PopAsync();
    }

    public void OnOverlayClosing()
    {
    }

    public async Task OnOverlayClosingAsync()
    {
        if (_saveCompleted)
            return;

        await PersistAllAsync();
    }

    private async Task PersistAllAsync()
    {
        ApplyGroupFromEditor();
        // Each save sends the whole catalog, not just the edited group.
        await _tubular.SaveAsync(_catalog);
    }

    private static string FormatDecimal(decimal? value) =>
        value?.ToString("0.####") ?? string.Empty;

    /// <summary>
    /// Parses in the current culture. Blank or unparseable text such as "abc" becomes null, which
    /// clears the stored value.
    /// </summary>
    private static decimal? ParseDecimal(string? text) =>
        decimal.TryParse(text, out var value) ? value : null;
}
