/*
 * Edits a catalog of pipe groups loaded through ITubularDatabaseService. The selected group's
 * name, density and modulus are held as text, and its entries as row view models. These edits are
 * copied back into the group entity only when another group is selected or when the catalog is
 * persisted. InitializeAsync must run first to load the catalog and select the first group by
 * name. Save, Close and the overlay-closing hook all write through PersistAsync, and Close sets a
 * flag so the closing hook does not write again.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using VeldaNex.Core;
using VeldaNex.Core.Entities;
using App.Client.Maui.Services;
using App.Core.Data;

namespace App.Client.Maui.ViewModels;

public partial class TubularDatabaseViewModel : ObservableObject, IOverlayClosingAware
{
    private readonly ITubularDatabaseService _tubular;
    private readonly IShellOverlayService _overlay;
    /// <summary>
    /// Set by Close after it has already persisted, so OnOverlayClosingAsync skips a second write;
    /// nothing resets it.
    /// </summary>
    private bool _skipClosingPersist;
    /// <summary>
    /// Groups holds the same instances as this catalog, so every add or remove must be done on
    /// both.
    /// </summary>
    private TubularCatalog _catalog = new();

    public ObservableCollection<TubularPipeGroup> Groups { get; } = new();
    public ObservableCollection<TubularEntryRowVm> Entries { get; } = new();
    /// <summary>
    /// Starts with the fixed grade list; RefreshGradeOptions later replaces its contents.
    /// </summary>
    public ObservableCollection<string> GradeOptions { get; } = new(VeldaNex.Core.Services.PipeGradeCatalog.All);

    [ObservableProperty] private TubularPipeGroup? _selectedGroup;
    [ObservableProperty] private string _groupName = "";
    [ObservableProperty] private string _groupDensity = "";
    [ObservableProperty] private string _groupModulus = "";
    [ObservableProperty] private string _statusMessage = "";

    public TubularDatabaseViewModel(ITubularDatabaseService tubular, IShellOverlayService overlay)
    {
        _tubular = tubular;
        _overlay = overlay;
    }

    public async Task InitializeAsync()
    {
        _catalog = await _tubular.LoadAsync();
        Groups.Clear();
        // Sorting affects only the displayed list; the catalog keeps its own order when saved.
        foreach (var g in _catalog.Groups.OrderBy(x => x.Name))
            Groups.Add(g);
        // Setting the property runs OnSelectedGroupChanged, which fills the fields and rows.
        SelectedGroup = Groups.FirstOrDefault();
    }

    /// <summary>
    /// The Contains check skips a group that DeleteGroup has just removed, so its fields are not
    /// written into a detached group.
    /// </summary>
    partial void OnSelectedGroupChanged(TubularPipeGroup? oldValue, TubularPipeGroup? newValue)
    {
        // The fields still hold the edits of the group left; they stay with it until Save.
        if (oldValue is not null && _catalog.Groups.Contains(oldValue))
            SyncGroupFromFields(oldValue);
        BindGroup(newValue);
    }

    private void BindGroup(TubularPipeGroup? group)
    {
        // For a null group the grade options are left unchanged.
        Entries.Clear();
        if (group is null)
        {
            GroupName = "";
            GroupDensity = "";
            GroupModulus = "";
            return;
        }

        GroupName = group.Name;
        GroupDensity = F(group.DensityLbPerFt3);
        GroupModulus = F(group.ModulusPsi);
        foreach (var e in group.Entries)
            Entries.Add(TubularEntryRowVm.From(e));
        RefreshGradeOptions();
    }

    private void RefreshGradeOptions()
    {
        // Includes grades typed into rows that are not yet saved, as well as grades stored in
        // every group.
        var grades = Entries.Select(e => e.Grade)
            .Concat(_catalog.Groups.SelectMany(g => g.Entries.Select(e => e.Grade)));
        OptionList.Replace(GradeOptions, VeldaNex.Core.Services.PipeGradeCatalog.OptionsWith(grades));
    }

    private void SyncGroupFromFields(TubularPipeGroup? group)
    {
        if (group is null) return;
        group.Name = GroupName.Trim();
        group.DensityLbPerFt3 = P(GroupDensity);
        group.ModulusPsi = P(GroupModulus);
        ApplyEntriesToGroup(group);
    }

    private void ApplyEntriesToGroup(TubularPipeGroup group)
    {
        // Rebuilds the list from the rows each time, so the entity ends up matching the rows
        // exactly.
        group.Entries.Clear();
        foreach (var row in Entries)
        {
            // A row added by AddEntry and left without a description is dropped here, and it
            // disappears on the next bind.
            if (string.IsNullOrWhiteSpace(row.Description)) continue;
            group.Entries.Add(row.ToEntity());
        }
    }

    [RelayCommand]
    private void AddGroup()
    {
        var g = new TubularPipeGroup { Name = "New pipe group" };
        _catalog.Groups.Add(g);
        Groups.Add(g);
        SelectedGroup = g;
    }

    [RelayCommand]
    private void DeleteGroup()
    {
        // With nothing selected, the last group in display order is removed.
        var g = SelectedGroup ?? Groups.LastOrDefault();
        if (g is null) return;
        _catalog.Groups.Remove(g);
        Groups.Remove(g);
        SelectedGroup = Groups.FirstOrDefault();
    }

    [RelayCommand]
    private void AddEntry()
    {
        Entries.Add(new TubularEntryRowVm());
    }

    [RelayCommand]
    private async Task SaveAsync()
    {
        await PersistAsync();
        // Counts every group in the catalog, including any left with blank fields.
        StatusMessage = $"Saved {_catalog.Groups.Count} pipe groups.";
    }

    [RelayCommand]
    private async Task CloseAsync()
    {
        await PersistAsync();
        _skipClosingPersist = true;
        await _overlay.PopAsync();
    }

    /// <summary>
    /// The synchronous hook does nothing; saving happens only in the async one.
    /// </summary>
    public void OnOverlayClosing() { }

    public async Task OnOverlayClosingAsync()
    {
        if (_skipClosingPersist)
            return;
        await PersistAsync();
    }

    private async Task PersistAsync()
    {
        // Edits live in the field strings and row view models and reach the group here (or when another group is selected), so
        // this must run before the catalog is written.
        SyncGroupFromFields(SelectedGroup);
        await _tubular.SaveAsync(_catalog);
    }

    /// <summary>
    /// Keeps at most three decimals, so 12.5000 shows as "12.5" and 0.12345 as "0.123". Extra
    /// digits are lost once the text is parsed back.
    /// </summary>
    private static string F(decimal? v) => v.HasValue ? v.Value.ToString("0.###") : "";
    private static decimal? P(string t) => NumberDisplay.ParseText(t);
}

public partial class TubularEntryRowVm : ObservableObject
{
    [ObservableProperty] private string _description = "";
    [ObservableProperty] private string _nominalOd = "";
    [ObservableProperty] private string _pipeId = "";
    [ObservableProperty] private string _nominalWt = "";
    [ObservableProperty] private string _adjustWt = "";
    [ObservableProperty] private string _grade = "";
    [ObservableProperty] private string _yield = "";
    [ObservableProperty] private string _upset = "";
    [ObservableProperty] private string _connection = "";
    [ObservableProperty] private string _toolOd = "";

    /// <summary>
    /// Null text values become empty strings so the bound fields are never null.
    /// </summary>
    public static TubularEntryRowVm From(TubularEntry e) => new()
    {
        Description = e.Description ?? "",
        NominalOd = F(e.NominalOdIn),
        PipeId = F(e.PipeIdIn),
        NominalWt = F(e.NominalWtLbPerFt),
        AdjustWt = F(e.AdjustWtLbPerFt),
        Grade = e.Grade ?? "",
        Yield = F(e.YieldPsi),
        Upset = e.Upset ?? "",
        Connection = e.Connection ?? "",
        ToolOd = F(e.ToolOdIn)
    };

    /// <summary>
    /// Blank Grade, Upset and Connection become null. Description is only trimmed, and
    /// ApplyEntriesToGroup filters out blank ones.
    /// </summary>
    public TubularEntry ToEntity() => new()
    {
        Description = Description.Trim(),
        NominalOdIn = P(NominalOd),
        PipeIdIn = P(PipeId),
        NominalWtLbPerFt = P(NominalWt),
        AdjustWtLbPerFt = P(AdjustWt),
        Grade = string.IsNullOrWhiteSpace(Grade) ? null : Grade.Trim(),
        YieldPsi = P(Yield),
        Upset = string.IsNullOrWhiteSpace(Upset) ? null : Upset.Trim(),
        Connection = string.IsNullOrWhiteSpace(Connection) ? null : Connection.Trim(),
        ToolOdIn = P(ToolOd)
    };

    /// <summary>
    /// Uses the same three-decimal formatting as the group fields, with the same loss of extra
    /// digits.
    /// </summary>
    private static string F(decimal? v) => v.HasValue ? v.Value.ToString("0.###") : "";
    private static decimal? P(string t) => NumberDisplay.ParseText(t);
}
