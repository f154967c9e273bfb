/*
 * Wraps a catalog service in observable text-bound fields so the inventory UI can edit it,
 * converting to and from the entity.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using App.Core.Data;
using VeldaNex.Core.Entities;

namespace App.Client.Maui.ViewModels;

/// <summary>Editable service row in the inventory.</summary>
public partial class InventoryServiceRow : ObservableObject
{
    [ObservableProperty] private string name = "";
    [ObservableProperty] private string unit = "";
    [ObservableProperty] private string priceText = "";
    [ObservableProperty] private bool tax;

    /// <summary>
    /// A null price becomes empty text, and invariant culture formats the price with a dot as the
    /// decimal separator.
    /// </summary>
    public static InventoryServiceRow From(WellCatalogService s) => new()
    {
        Name = s.Name, Unit = s.Unit,
        PriceText = s.Price?.ToString(System.Globalization.CultureInfo.InvariantCulture) ?? "",
        Tax = s.Tax,
    };

    /// <summary>
    /// Name and unit are trimmed only here, not while editing.
    /// </summary>
    public WellCatalogService ToEntity() => new()
    {
        Name = Name.Trim(), Unit = Unit.Trim(),
        Price = DecimalText.Parse(PriceText), Tax = Tax,
    };
}
