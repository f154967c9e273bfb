/*
 * Loads fluid recipes from the service into editable row view models and writes them back. Loading
 * also refreshes the mud type picker so it lists the catalog plus any custom types the saved
 * recipes use. Save, Close and the overlay-closing hook all go through PersistAsync, which drops
 * rows with blank names and renumbers ids in grid order. Close saves first and then sets a flag so
 * the closing hook does not save a second time. Rows keep numbers as text: they are formatted on
 * load and parsed back on save.
 */
using System.Collections.ObjectModel;
using App.Client.Maui.Services;
using App.Core.Data;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using VeldaNex.Core;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Services;

namespace App.Client.Maui.ViewModels;

/// <summary>
/// Fluid recipe editor.
/// </summary>
public partial class FluidDatabaseViewModel : ObservableObject, IOverlayClosingAware
{
    private readonly IFluidDatabaseService _fluids;
    private readonly IShellOverlayService _overlay;
    /// <summary>
    /// Set by CloseAsync and never cleared, so once an explicit close has saved,
    /// OnOverlayClosingAsync returns without saving again.
    /// </summary>
    private bool _skipClosingPersist;

    public ObservableCollection<FluidRecipeRowVm> Recipes { get; } = [];

    /// <summary>Mud types offered as the recipe Type suggestions.</summary>
    public ObservableCollection<string> MudTypeOptions { get; } = new(MudTypeCatalog.All);

    [ObservableProperty]
    public partial string StatusMessage { get; set; } = "";

    public FluidDatabaseViewModel(IFluidDatabaseService fluids, IShellOverlayService overlay)
    {
        _fluids = fluids;
        _overlay = overlay;
    }

    public async Task InitializeAsync()
    {
        // Clearing first means a repeated call replaces the rows rather than appending to them.
        Recipes.Clear();
        var rows = await _fluids.LoadAsync();

        // The picker covers the catalog + whatever custom types the saved recipes use.
        OptionList.Replace(MudTypeOptions, MudTypeCatalog.OptionsWith(rows.Select(r => r.MudType)));

        foreach (var r in rows)
            Recipes.Add(FluidRecipeRowVm.From(r));
    }

    /// <summary>Adds a blank recipe row for the user to fill in.</summary>
    [RelayCommand]
    private void AddRecipe() => Recipes.Add(new FluidRecipeRowVm { Name = "New recipe" });

    [RelayCommand]
    private async Task SaveAsync()
    {
        var count = await PersistAsync();
        StatusMessage = $"Saved {count} fluid recipes.";
    }

    [RelayCommand]
    private async Task CloseAsync()
    {
        await PersistAsync();
        // Set after PersistAsync and before PopAsync, so the closing hook returns without saving a
        // second time if it runs during the pop.
        _skipClosingPersist = true;
        await _overlay.PopAsync();
    }

    public void OnOverlayClosing()
    {
    }

    /// <summary>
    /// Saves when the overlay closes by any route other than CloseAsync, unless CloseAsync has
    /// already saved.
    /// </summary>
    public async Task OnOverlayClosingAsync()
    {
        if (_skipClosingPersist)
            return;

        await PersistAsync();
    }

    /// <summary>
    /// Ids are reassigned on every save in grid order, so they are not stable across edits. For
    /// example, with three rows where the middle one has a blank name, the first and last rows are
    /// saved as ids 1 and 2. Returns the number of entities passed to SaveAsync.
    /// </summary>
    private async Task<int> PersistAsync()
    {
        var entities = new List<FluidRecipe>();
        var nextId = 1;
        foreach (var row in Recipes)
        {
            if (string.IsNullOrWhiteSpace(row.Name))
                continue;

            entities.Add(row.ToEntity(nextId++));
        }

        await _fluids.SaveAsync(entities);
        return entities.Count;
    }
}

/// <summary>One editable fluid recipe row — numeric fields are strings so partial entries type cleanly.</summary>
public partial class FluidRecipeRowVm : ObservableObject
{
    [ObservableProperty]
    public partial string Name { get; set; } = "";

    [ObservableProperty]
    public partial string MudType { get; set; } = "Water";

    [ObservableProperty]
    public partial string BaseMw { get; set; } = "";

    [ObservableProperty]
    public partial string OilPercent { get; set; } = "";

    [ObservableProperty]
    public partial string WaterPercent { get; set; } = "";

    // Salinity in ppm.
    [ObservableProperty]
    public partial string Salinity { get; set; } = "";

    [ObservableProperty]
    public partial string Notes { get; set; } = "";

    /// <summary>
    /// Null numbers become empty strings through F, and null notes become an empty string.
    /// </summary>
    public static FluidRecipeRowVm From(FluidRecipe r) => new()
    {
        Name = r.Name,
        MudType = r.MudType,
        BaseMw = F(r.BaseMwPpg),
        OilPercent = F(r.OilPercent),
        WaterPercent = F(r.WaterPercent),
        Salinity = F(r.SalinityPpm),
        Notes = r.Notes ?? ""
    };

    /// <summary>
    /// Trims the name. A blank mud type falls back to "Water", the same as a new row's default, and
    /// blank notes are stored as null.
    /// </summary>
    public FluidRecipe ToEntity(int id) => new()
    {
        Id = id,
        Name = Name.Trim(),
        MudType = string.IsNullOrWhiteSpace(MudType) ? "Water" : MudType.Trim(),
        BaseMwPpg = P(BaseMw),
        OilPercent = P(OilPercent),
        WaterPercent = P(WaterPercent),
        SalinityPpm = P(Salinity),
        Notes = string.IsNullOrWhiteSpace(Notes) ? null : Notes.Trim()
    };

    /// <summary>
    /// "0.##" keeps at most two decimals, so 10.456 shows as 10.46 and 12.0 shows as 12.
    /// </summary>
    private static string F(decimal? v) => v?.ToString("0.##") ?? "";

    private static decimal? P(string t) => NumberDisplay.ParseText(t);
}
