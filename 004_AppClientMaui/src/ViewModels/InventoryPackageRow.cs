/*
 * Editable grid row that copies a WellCatalogPackage into observable text and flag properties and
 * builds a new entity back from them. Price and initial amount are kept as text so the grid can
 * edit them freely.
 */
using App.Core.Data;
using CommunityToolkit.Mvvm.ComponentModel;
using VeldaNex.Core.Entities;

namespace App.Client.Maui.ViewModels;

/// <summary>
/// ViewModel row for Inventory package grid (per-well catalog copy).
/// </summary>
public partial class InventoryPackageRow : ObservableObject
{
    [ObservableProperty]
    private string _package = string.Empty;

    [ObservableProperty]
    private string _unit = string.Empty;

    [ObservableProperty]
    private string _priceText = string.Empty;

    [ObservableProperty]
    private string _initialText = string.Empty;

    [ObservableProperty]
    private bool _tax;

    public int Id { get; init; }

    /// <summary>
    /// A null Price or Initial becomes an empty string; other values are formatted with the
    /// invariant culture, so 12.5 shows as "12.5" on any device locale.
    /// </summary>
    public static InventoryPackageRow From(WellCatalogPackage p) => new()
    {
        Id = p.Id,
        Package = p.Package,
        Unit = p.Unit,
        PriceText = p.Price?.ToString(global::System.Globalization.CultureInfo.InvariantCulture) ?? string.Empty,
        InitialText = p.Initial?.ToString(global::System.Globalization.CultureInfo.InvariantCulture) ?? string.Empty,
        Tax = p.Tax,
    };

    /// <summary>
    /// Builds a new entity instead of changing one, trimming the names and passing both text fields
    /// through DecimalText.Parse.
    /// </summary>
    public WellCatalogPackage ToEntity() => new()
    {
        Id = Id,
        Package = Package.Trim(),
        Unit = Unit.Trim(),
        Price = DecimalText.Parse(PriceText),
        Initial = DecimalText.Parse(InitialText),
        Tax = Tax,
    };
}
