/*
 * Editable grid row for a WellCatalogProduct: From copies an entity into observable text and flag
 * properties, and ToEntity builds a new entity from the edited values. Decimal fields are held as
 * text for editing and parsed back with DecimalText.Parse, while Group maps null to empty on the
 * way in and blank to null on the way out.
 */
using App.Core.Data;
using CommunityToolkit.Mvvm.ComponentModel;
using VeldaNex.Core.Entities;

namespace App.Client.Maui.ViewModels;

/// <summary>
/// ViewModel row for Inventory product grid (per-well catalog copy).
/// </summary>
public partial class InventoryProductRow : ObservableObject
{
    [ObservableProperty]
    private int _id;

    /// <summary>
    /// RowNumber is neither filled by From nor written by ToEntity, so it does not round-trip to
    /// the entity.
    /// </summary>
    [ObservableProperty]
    private int _rowNumber;

    [ObservableProperty]
    private string _product = string.Empty;

    [ObservableProperty]
    private string _unit = string.Empty;

    [ObservableProperty]
    private string _group = string.Empty;

    [ObservableProperty]
    private string _priceText = string.Empty;

    [ObservableProperty]
    private string _specificGravityText = string.Empty;

    [ObservableProperty]
    private string _initialText = string.Empty;

    /// <summary>
    /// New rows start with Display on; From always overwrites it with the entity's value.
    /// </summary>
    [ObservableProperty]
    private bool _display = true;

    [ObservableProperty]
    private bool _volumeAddition;

    [ObservableProperty]
    private bool _concentration;

    [ObservableProperty]
    private bool _tax;

    public static InventoryProductRow From(WellCatalogProduct p)
    {
        // Group is null-coalesced to an empty string so the grid always binds to a non-null text.
        var row = new InventoryProductRow
        {
            Id = p.Id,
            Product = p.Product,
            Unit = p.Unit,
            Group = p.Group ?? string.Empty,
            PriceText = p.Price?.ToString(global::System.Globalization.CultureInfo.InvariantCulture) ?? string.Empty,
            SpecificGravityText = p.SpecificGravity?.ToString(global::System.Globalization.CultureInfo.InvariantCulture) ?? string.Empty,
            InitialText = p.Initial?.ToString(global::System.Globalization.CultureInfo.InvariantCulture) ?? string.Empty,
            Display = p.Display,
            VolumeAddition = p.VolumeAddition,
            Concentration = p.Concentration,
            Tax = p.Tax,
        };
        return row;
    }

    public WellCatalogProduct ToEntity() => new()
    {
        Id = Id,
        Product = Product.Trim(),
        Unit = Unit.Trim(),
        Group = NormalizeGroup(Group),
        Price = DecimalText.Parse(PriceText),
        SpecificGravity = DecimalText.Parse(SpecificGravityText),
        Initial = DecimalText.Parse(InitialText),
        Display = Display,
        VolumeAddition = VolumeAddition,
        Concentration = Concentration,
        Tax = Tax,
    };

    /// <summary>
    /// Empty or whitespace-only groups become null and others are trimmed, so "  " gives null and "
    /// Base " gives "Base".
    /// </summary>
    private static string? NormalizeGroup(string? g) =>
        string.IsNullOrWhiteSpace(g) ? null : g.Trim();
}
