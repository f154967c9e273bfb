using App.Bootstrap;
using App.Client.Maui.Services;
using App.Core.Data;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Services;
using System.Collections.ObjectModel;

namespace App.Client.Maui.ViewModels;

/// <summary>
/// View-model for the Fluid Database overlay. Lists the operator's authored
/// fluid recipes and saves the table through the fluid database service.
/// Editing is the table itself (every cell editable).
///
/// All data and toolbar actions live here; the XAML stays a thin host.
/// </summary>
public partial class FluidDatabaseViewModel : ObservableObject, IOverlayClosingAware
{
    private readonly IFluidDatabaseService _fluids;
    private readonly IShellOverlayService _overlay;
    private bool _hasPersistedOnClose; // close save-then-pop latch

    public FluidDatabaseViewModel(IFluidDatabaseService fluids, IShellOverlayService overlay)
    {
        _fluids = fluids;
        _overlay = overlay;
    }

    /// <summary>
    /// The row collection. Per-row property mutations flow through the row's
    /// own INotifyPropertyChanged.
    /// </summary>
    public ObservableCollection<FluidRecipeRowVm> Recipes { get; } = new();

    /// <summary>
    /// The Mud Type cell's Picker ItemsSource. Starts as MudTypeCatalog.All;
    /// InitializeAsync replaces the contents with MudTypeCatalog.OptionsWith the
    /// loaded recipes' mud types so a recipe authored under an off-catalog value
    /// still renders.
    /// </summary>
    public ObservableCollection<string> MudTypeOptions { get; } =
        new ObservableCollection<string>(MudTypeCatalog.All);

    [ObservableProperty]
    private string _statusMessage = string.Empty;

    /// <summary>Load the table. Run once on overlay show.</summary>
    public async Task InitializeAsync()
    {
        // Cleared before the load, so if the load throws the table stays empty rather than keeping
        // stale rows.
        Recipes.Clear();
        var recipes = await _fluids.LoadAsync();

        // Options are replaced before any row is added, so each row's mud type is already in the
        // Picker source when the row appears.
        CollectionHelper.SyncFrom(MudTypeOptions, MudTypeCatalog.OptionsWith(
            recipes.Select(r => r.MudType)));

        foreach (var recipe in recipes)
            Recipes.Add(FluidRecipeRowVm.From(recipe));
    }

    /// <summary>
    /// The placeholder name counts as named, so the row is saved even if it is never renamed.
    /// </summary>
    [RelayCommand]
    private void AddRecipe()
    {
        // The operator renames the recipe in the cell afterwards.
        Recipes.Add(new FluidRecipeRowVm { Name = "New Recipe" });
    }

    [RelayCommand]
    private async Task SaveAsync()
    {
        var count = await PersistAsync();
        StatusMessage = $"Saved {count} recipe(s).";
    }

    [RelayCommand]
    private async Task CloseAsync()
    {
        // On close: save first (so edits survive), then the overlay pops back
        // to the shell.
        await PersistAsync();
        // Set before the pop so the closing hook that the pop may trigger sees it and skips a
        // second save. It is never reset afterwards.
        _hasPersistedOnClose = true;
        await _overlay.PopAsync();
    }

    /// <summary>
    /// Does nothing; the close-time save happens in OnOverlayClosingAsync.
    /// </summary>
    public void OnOverlayClosing()
    {
    }

    /// <summary>
    /// OS-initiated close (back gesture / swipe-down): write the pending edits
    /// before the modal resolves so an edit isn't lost, unless the close command
    /// already saved them.
    /// </summary>
    public async Task OnOverlayClosingAsync()
    {
        if (_hasPersistedOnClose) return;
        await PersistAsync();
    }

    private async Task<int> PersistAsync()
    {
        var ordered = new List<FluidRecipe>();
        // Ids are renumbered from 1 in table order on every save, counting only named rows. For
        // rows "A", "", "B" the ids are 1 and 2 and the count is 2, so an id is a position, not a
        // stable key.
        var id = 1;
        foreach (var row in Recipes)
        {
            // Skip unnamed rows so a blank row isn't persisted as an unnamed recipe.
            if (string.IsNullOrWhiteSpace(row.Name)) continue;
            ordered.Add(row.ToEntity(id++));
        }

        await _fluids.SaveAsync(ordered);
        return ordered.Count;
    }
}

/// <summary>
/// View-model for one row of the Fluid Database table. All properties are
/// strings edited in place. Numeric cells (BaseMw / Oil% / Water% / Salinity)
/// are bound as their string form and parsed when the row is saved. Per-row
/// INotifyPropertyChanged comes from [ObservableProperty].
/// </summary>
public partial class FluidRecipeRowVm : ObservableObject
{
    [ObservableProperty]
    private string _name = string.Empty;

    [ObservableProperty]
    private string _mudType = MudTypeCatalog.Default;

    [ObservableProperty]
    private string _baseMw = string.Empty;

    [ObservableProperty]
    private string _oilPercent = string.Empty;

    [ObservableProperty]
    private string _waterPercent = string.Empty;

    [ObservableProperty]
    private string _salinity = string.Empty;

    [ObservableProperty]
    private string _notes = string.Empty;

    /// <summary>Project a persisted recipe into an editable row.</summary>
    public static FluidRecipeRowVm From(FluidRecipe r) => new()
    {
        Name = r.Name,
        MudType = r.MudType,
        BaseMw = FormatDecimal(r.BaseMwPpg),
        OilPercent = FormatDecimal(r.OilPercent),
        WaterPercent = FormatDecimal(r.WaterPercent),
        Salinity = FormatDecimal(r.SalinityPpm),
        Notes = r.Notes ?? string.Empty,
    };

    /// <summary>Materialise the row into a persisted entity (the save-time view of the row).</summary>
    public FluidRecipe ToEntity(int id) => new()
    {
        Id = id,
        Name = Name.Trim(),
        MudType = string.IsNullOrWhiteSpace(MudType) ? MudTypeCatalog.Default : MudType.Trim(),
        BaseMwPpg = ParseDecimal(BaseMw),
        OilPercent = ParseDecimal(OilPercent),
        WaterPercent = ParseDecimal(WaterPercent),
        SalinityPpm = ParseDecimal(Salinity),
        Notes = string.IsNullOrWhiteSpace(Notes) ? null : Notes.Trim(),
    };

    /// <summary>
    /// Formats with the current culture, matching ParseDecimal, so a value read back from a cell
    /// parses the same way.
    /// </summary>
    private static string FormatDecimal(decimal? value) =>
        value.HasValue ? value.Value.ToString("G") : string.Empty;

    /// <summary>
    /// Uses the current culture. Empty or unparsable text becomes null without any error, so a
    /// mistyped number is saved as blank.
    /// </summary>
    private static decimal? ParseDecimal(string? text) =>
        decimal.TryParse(text, out var d) ? d : null;
}
